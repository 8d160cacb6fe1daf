using System;
using System.Diagnostics;

namespace GalbeRo
{
    /// <summary>
    /// Writes the errors the program goes on from to the trace log.
    /// </summary>
    public static class LogHelper
    {
        public static void Error(string message)
        {
            Trace.TraceError(message);
        }

        public static void Error(Exception ex)
        {
            Trace.TraceError(ex.ToString());
        }

        /// <summary>
        /// A tile that could not be stored, and why.
        /// </summary>
        public static void StorageLog(string message, Exception ex)
        {
            Trace.TraceError(message + Environment.NewLine + ex);
        }

        public static void WriteExceptionLogg(string message)
        {
            Trace.TraceError(message);
        }
    }
}
