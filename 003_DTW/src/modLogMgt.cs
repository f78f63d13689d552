using DTW;

static class modLogMgt
{
    private static int vIndicator;
    public static clsLog log;

    public static void LogInit()
    {
        log = new clsLog();
        log.init();
    }

    public static void LogUnload()
    {
        log.PurgeDeletedLog();
        log.CloseLogs();
        log.CloseConnection();
        log = null;
    }

    public static int Indicator
    {
        get
        {
            if (vIndicator == 0)
            {
                vIndicator = 0;
            }
            return vIndicator;
        }
        set
        {
            vIndicator = value;
        }
    }
}
