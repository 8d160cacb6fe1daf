using System;
using System.Diagnostics;

namespace GalbeRo
{
    /// <summary>
    /// Reports an error that the caller goes on from: it is written to the trace log.
    /// </summary>
    public static class ExceptionMessage
    {
        public static void Common(Exception e)
        {
            Trace.TraceError(e.ToString());
        }
    }
}
