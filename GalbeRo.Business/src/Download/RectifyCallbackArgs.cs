using System;

namespace GalbeRo.Business.Download
{
    /// <summary>
    /// Counters of a data check in progress.
    /// </summary>
    public class ProcessCallbackArgs
    {
        public long ProcessedCount;
        public long CurrentLevel_PocssedTotal;
        public long CurrentLevel_Count;
        public long ErrorTileTotal;
        public long CurentLevel_ErrorTotal;
        public DownloadProcessingExceptions Error;
    }

    /// <summary>
    /// The end of a data check.
    /// </summary>
    public class CompliteCallbackArgs
    {
        public DateTime TaskFinishedTime;
        public DownloadProcessingExceptions Error;
    }
}
