using GalbeRo.MapProviders;

namespace GalbeRo.Business.Download
{
    /// <summary>
    /// A task was added, changed its state or stopped.
    /// </summary>
    public delegate void DownloadTaskDelegate(DownloadTask task);

    /// <summary>
    /// A message of the download side; isPrompt asks for it to be shown, promptType 0 as
    /// information, 1 as a warning, 2 as an error.
    /// </summary>
    public delegate void LogDelegate(string logMessage, bool isPrompt = false, int promptType = 0);

    /// <summary>
    /// A tile of a task was fetched (its size in bytes) or failed (bytes 0, the error in message).
    /// </summary>
    public delegate void LogDownloadInfoDelegate(DownloadTask task, DownloadTile tile, long bytes, string message);

    /// <summary>
    /// A download thread ended its loop.
    /// </summary>
    public delegate void DownloadThreadExitDelegate(DownloadTaskThread thread);

    /// <summary>
    /// Progress of the tile calculation of a level: progress is the finished fraction (0..1).
    /// </summary>
    public delegate void CalculateGridTilesProgressHandler(DownloadTask task, int z, double progress);

    /// <summary>
    /// The tiles of every level of the task are calculated.
    /// </summary>
    public delegate void CalculateGridTilesrProgressComplete(DownloadTask task);

    /// <summary>
    /// Progress of a data check: the tiles checked so far, those of the current level, the errors
    /// found in all and in the current level.
    /// </summary>
    public delegate void RectifyDownloadTaskDataProgressDelegate(DownloadTask task, int z, long processedCount, long currentLevel_PocssedTotal, long errorTotal, long curentLevel_ErrorTotal);

    /// <summary>
    /// A data check ended; failedTotal tiles of the task are still to be fetched.
    /// </summary>
    public delegate void RectifyDownloadTaskDataCompleteDelegate(DownloadTask task, long failedTotal);
}
