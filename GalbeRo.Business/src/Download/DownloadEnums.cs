namespace GalbeRo.Business.Download
{
    /// <summary>
    /// The state of a download task as the task list shows it. The list and its menus name the
    /// states in two vocabularies (English and Chinese); names that stand for the same state share
    /// one value.
    /// </summary>
    public enum DownloadDisplayStatus
    {
        /// <summary>
        /// Ready to start, or waiting for a free download slot (the number of tasks running at
        /// once is limited).
        /// </summary>
        Waiting = 0,
        NotStarted = Waiting,
        SELECTED = Waiting,
        等待下载 = Waiting,
        可以导出 = Waiting,

        /// <summary>
        /// Download threads are fetching tiles.
        /// </summary>
        Downloading = 1,
        Running = Downloading,
        DownloadRunning = Downloading,
        下载中 = Downloading,

        /// <summary>
        /// Paused by the user; starting again goes on with the tiles not yet fetched.
        /// </summary>
        Paused = 2,
        Pause = Paused,
        暂停中 = Paused,

        /// <summary>
        /// Stopped by the user before every tile was fetched.
        /// </summary>
        Stopped = 3,
        Stoped = Stopped,

        /// <summary>
        /// Every tile fetched and stored.
        /// </summary>
        Completed = 4,
        HasFinished = Completed,
        下载完成 = Completed,

        /// <summary>
        /// Finished, but some tiles failed or do not exist at the source; a repair or a
        /// re-download of the failed tiles is due.
        /// </summary>
        CompletedWithFailures = 5,
        HasFinishedUnRectified = CompletedWithFailures,
        包含缺失瓦片 = CompletedWithFailures,

        /// <summary>
        /// Finished without a single tile fetched.
        /// </summary>
        Failed = 6,
        包含失败瓦片 = Failed,

        /// <summary>
        /// The task could not run (its tile file could not be opened or written).
        /// </summary>
        Error = 7
    }

    /// <summary>
    /// Whether a task's download threads are at work.
    /// </summary>
    public enum DownloadWorkingStatus
    {
        Stopped = 0,
        Running = 1,
        Paused = 2
    }

    /// <summary>
    /// How a task keeps its tiles while it downloads.
    /// </summary>
    public enum DownloadStoringMode
    {
        /// <summary>
        /// Each tile is an image row of the task's tile file; the calculated tiles are kept, so a
        /// download can be resumed.
        /// </summary>
        eStoringModeImage = 0,

        /// <summary>
        /// Tiles go to a tile database as they come; the calculation keeps no tile list, so a
        /// download cannot be resumed, only started again.
        /// </summary>
        eStoringModeTileDB = 1
    }

    /// <summary>
    /// Where the tiles of a task are stored.
    /// </summary>
    public enum DownloadStoreType
    {
        /// <summary>
        /// A map database: the task's &lt;folder&gt;/&lt;task&gt;.azdb SQLite file.
        /// </summary>
        Mdb = 0,

        /// <summary>
        /// Image files in level\column\row folders.
        /// </summary>
        XYZDirectory = 1
    }

    /// <summary>
    /// The kind of area a download covers.
    /// </summary>
    public enum DownloadGeoType
    {
        Rectangle = 0,
        Polygon = 1,
        KmlPolygon = 2,
        Region = 3,
        SheetLine = 4
    }

    /// <summary>
    /// What stopped a data check or repair.
    /// </summary>
    public enum DownloadProcessingExceptions
    {
        None = 0,
        NoSpaceAvailable = 1
    }
}
