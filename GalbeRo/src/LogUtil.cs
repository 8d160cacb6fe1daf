using System;
using System.Diagnostics;

namespace GalbeRo
{
    /// <summary>
    /// Writes the errors the program goes on from to the trace log, as LogHelper does.
    /// </summary>
    public static class LogUtil
    {
        /// <summary>
        /// An error with a note on where it happened (may be empty).
        /// </summary>
        public static void Log(string message, Exception ex)
        {
            Trace.TraceError(message + Environment.NewLine + ex);
        }

        public static void Error(string message)
        {
            Trace.TraceError(message);
        }

        public static void Error(string message, Exception ex)
        {
            Log(message, ex);
        }

        /// <summary>
        /// An error, with what the caller was doing when there is something to say.
        /// </summary>
        public static void Error(Exception ex, string message = null)
        {
            Log(message ?? string.Empty, ex);
        }

        public static void Warn(string message, Exception ex)
        {
            Trace.TraceWarning(message + Environment.NewLine + ex);
        }
    }
}
