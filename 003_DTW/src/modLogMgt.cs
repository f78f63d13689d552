using DTW;
namespace DTW {

static class modLogMgt
{
    private static int vIndicator;
    public static clsLog log;

    // Which runs or records the detailed log shows, and where it moves to.
    public enum LOADING_LOG { ALL, SUCCESSFUL, FAILED, LAST, FIRST_LOADED, LAST_LOADED, NEXT_LOADED }

    // Run modes as stored in a run's CUMMode (ModLoadSub.ItemTransferType): add modes, then update modes.
    public enum WIZ_OPTION { WIZ_ADD_MASTER_DATA, WIZ_ADD_TRANSACTION, WIZ_UPDATE_MASTER_DATA, WIZ_UPDATE_TRANSACTION }

    /// <summary>
    /// Must run before LogUnload or any other use of log, which stays null until then.
    /// </summary>
    public static void LogInit()
    {
        log = new clsLog();
        log.init();
    }

    /// <summary>
    /// Purges and closes the logs before closing the connection. Afterwards log is null, so a
    /// second call throws.
    /// </summary>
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
}
