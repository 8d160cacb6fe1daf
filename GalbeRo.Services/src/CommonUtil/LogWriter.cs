using System;
using System.Diagnostics;

namespace GalbeRo.CommonUtil
{
    /// <summary>
    /// The tile server's log: timing and progress lines go to the trace listeners, so a console
    /// run stays quiet unless a listener is added.
    /// </summary>
    public static class LogWriter
    {
        /// <summary>
        /// Writes one line, stamped with the local time.
        /// </summary>
        public static void ToLog(string message)
        {
            Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + message);
        }
    }
}
