// Stand-in for the maker's add-on support library (SAPB1.Addon): its logger, as 002, 004 and 005 call it.
// Writes each message with its level and time through System.Diagnostics.Trace.
using System;
using System.Diagnostics;

namespace SAPB1.Addon
{
    public class Logger
    {
        private static readonly Logger s_logger = new Logger();

        public static Logger GetLogger()
        {
            return s_logger;
        }

        public void Write(string message, TraceLevel level)
        {
            Trace.WriteLine(string.Format("{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}", DateTime.Now, level, message));
        }

        public void Error(string message)
        {
            Write(message, TraceLevel.Error);
        }

        public void Warning(string message)
        {
            Write(message, TraceLevel.Warning);
        }

        public void Info(string message)
        {
            Write(message, TraceLevel.Info);
        }
    }
}

namespace SAPB1
{
}

namespace SAPB1.Windows
{
    // The wizard imports this namespace and uses none of its types; one type makes it exist.
    internal class NamespaceMarker
    {
    }
}
