using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using GalbeRo.Business.DB;
using GalbeRo.Business.Export;
using GalbeRo.CommonTypes;
using GalbeRo.MapProviders;
using GalbeRo.Util;

namespace GalbeRo.Business.Download
{
    /// <summary>
    /// A tile download job: a map source, an area (rectangle, polygon boundary or sheet lines),
    /// the levels to fetch and the task's tile file (&lt;folder&gt;/&lt;task&gt;.azdb). The tile
    /// file lists every tile of the task with its state, so a download can be paused, resumed and
    /// repaired; the task file (&lt;folder&gt;/&lt;task&gt;.tiles.azd.xml) keeps the rest.
    /// </summary>
    public partial class DownloadTask
    {
        #region 事件

        /// <summary>
        /// A task's DisplayStatus changed.
        /// </summary>
        public static event DownloadTaskDelegate DownloadStatusChangedEvent;

        /// <summary>
        /// A task's download threads ended: finished, paused or stopped.
        /// </summary>
        public static event DownloadTaskDelegate DownloadStopedEvent;

        #endregion

        #region 字段

        private long successCount;
        private long failedCount;
        private long notExistCount;
        private long tileTotal;
        private long downloadBytesTotal;
        private Dictionary<int, long> levelTileCounts = new Dictionary<int, long>();

        private DownloadTaskScope taskScope;
        private DataStoreConfig dataStoreConfig;

        /// <summary>
        /// Guards the tile file's connection: the download threads, the writer and readers share
        /// it one at a time.
        /// </summary>
        internal readonly object DBLock = new object();

        /// <summary>
        /// The connection to the tile file while the task runs.
        /// </summary>
        internal SQLiteConnection DBConnection;

        private readonly object waitingLock = new object();
        private readonly Queue<DownloadTile> waitingTiles = new Queue<DownloadTile>();
        private long waitingAfterRowId;
        private bool noMoreWaitingTiles;

        #endregion

        #region 构造

        /// <summary>
        /// An empty task, to be filled from a task file.
        /// </summary>
        public DownloadTask()
        {
            ID = Guid.NewGuid().ToString();
            CreateTime = DateTime.UtcNow;
            Levels = new List<int>();
            Markers = new List<Marker>();
            ThreadCount = 10;
            CompressLevel = 75;
            StoringMode = DownloadStoringMode.eStoringModeImage;
            DisplayStatus = DownloadDisplayStatus.Waiting;
            WorkingStatus = DownloadWorkingStatus.Stopped;
            LTilesMetadatas = new TilesMetaData();
            BufferTimeDisplayStr = string.Empty;
        }

        /// <summary>
        /// A new task.
        /// </summary>
        /// <param name="mapProvider">the source the tiles come from</param>
        /// <param name="name">the task's name</param>
        /// <param name="viewBounds">the area's rectangle</param>
        /// <param name="levels">the levels to fetch</param>
        /// <param name="dbPath">the tile file, &lt;folder&gt;/&lt;task&gt;.azdb</param>
        /// <param name="markers">markers to keep with the tiles</param>
        /// <param name="exportParam">the export made of the tiles, null for none</param>
        public DownloadTask(GalbeRoProvider mapProvider, string name, RectLatLng viewBounds, List<int> levels, string dbPath, List<Marker> markers, ExportParam exportParam)
            : this()
        {
            MapProvider = mapProvider;
            Name = name;
            ViewBounds = viewBounds;
            Levels = levels != null ? levels.Distinct().OrderBy(l => l).ToList() : new List<int>();
            this.dbPath = dbPath;
            Markers = markers ?? new List<Marker>();
            ExportParam = exportParam;
        }

        #endregion

        #region 任务信息

        public string ID { get; set; }

        public string Name { get; set; }

        public GalbeRoProvider MapProvider { get; set; }

        /// <summary>
        /// The rectangle of the area (of the boundary or sheet lines when there are some).
        /// </summary>
        public RectLatLng ViewBounds { get; set; }

        /// <summary>
        /// The levels to fetch, ascending.
        /// </summary>
        public List<int> Levels { get; set; }

        /// <summary>
        /// The task's tile file, &lt;folder&gt;/&lt;task&gt;.azdb.
        /// </summary>
        public string dbPath { get; set; }

        /// <summary>
        /// The task file, beside the tile file: &lt;folder&gt;/&lt;task&gt;.tiles.azd.xml.
        /// </summary>
        public string TaskFilePath
        {
            get { return GetTaskFilePath(dbPath); }
        }

        public List<Marker> Markers { get; set; }

        /// <summary>
        /// The export made of the tiles; null when the tiles only go to the tile file.
        /// </summary>
        public ExportParam ExportParam { get; set; }

        /// <summary>
        /// The exporter of ExportParam (its output folder and offline browsing); null without one.
        /// </summary>
        public Exporter Exporter { get { return ExportParam == null ? null : new Exporter(this, ExportParam); } }

        /// <summary>
        /// Map sheets whose tiles are fetched (instead of the rectangle or boundary).
        /// </summary>
        public List<SheetLineTile> SheetLineTiles { get; set; }

        /// <summary>
        /// The boundary rings of a polygon, KML or region area, in degrees; null or empty for a
        /// rectangle.
        /// </summary>
        public DownloadBoundaries Boundaries { get; set; }

        /// <summary>
        /// How many download threads the task runs.
        /// </summary>
        public int ThreadCount { get; set; }

        /// <summary>
        /// Whether tiles are stored compressed (JPEG of CompressLevel quality).
        /// </summary>
        public bool IsCompress { get; set; }

        /// <summary>
        /// The quality of compressed tiles, 10..100.
        /// </summary>
        public int CompressLevel { get; set; }

        /// <summary>
        /// When the task was made (UTC).
        /// </summary>
        public DateTime CreateTime { get; set; }

        /// <summary>
        /// When the task's download last ended.
        /// </summary>
        public DateTime TaskFinishedTime { get; set; }

        public DownloadStoringMode StoringMode { get; set; }

        public DownloadDisplayStatus DisplayStatus { get; set; }

        public DownloadWorkingStatus WorkingStatus { get; set; }

        /// <summary>
        /// The name of the task's output shown in the task list: its tile file, or the export its
        /// tiles are made into.
        /// </summary>
        public string ExportTypeChineseName
        {
            get { return ExportParam == null ? "库文件" : ExportParam.ExportType.ToString(); }
        }

        #endregion

        #region 区域与级别

        /// <summary>
        /// The lowest level of the task.
        /// </summary>
        public int MinLevel
        {
            get { return Levels.Count > 0 ? Levels.Min() : 0; }
        }

        /// <summary>
        /// The highest level of the task.
        /// </summary>
        public int MaxLevel
        {
            get { return Levels.Count > 0 ? Levels.Max() : 0; }
        }

        /// <summary>
        /// The west of the area.
        /// </summary>
        public double X1
        {
            get { return ViewBounds.Left; }
        }

        /// <summary>
        /// The north of the area.
        /// </summary>
        public double Y1
        {
            get { return ViewBounds.Top; }
        }

        /// <summary>
        /// The east of the area.
        /// </summary>
        public double X2
        {
            get { return ViewBounds.Right; }
        }

        /// <summary>
        /// The south of the area.
        /// </summary>
        public double Y2
        {
            get { return ViewBounds.Bottom; }
        }

        /// <summary>
        /// The area in degrees, longitude as X and latitude as Y.
        /// </summary>
        public BoundingBox SourceBBox
        {
            get { return new BoundingBox(ViewBounds.Left, ViewBounds.Bottom, ViewBounds.Right, ViewBounds.Top); }
        }

        /// <summary>
        /// The EPSG code of the source's tile grid.
        /// </summary>
        public int GridSystemType
        {
            get { return MapProvider != null ? MapProvider.Projection.EpsgCode : 3857; }
        }

        /// <summary>
        /// The source's tile grid as WKT.
        /// </summary>
        public string TileDBPRJInfo
        {
            get { return ProjectionUtil.GetWKTFromEpsgCode(GridSystemType); }
        }

        /// <summary>
        /// The west of the area as a pixel x of the Web Mercator grid at the task's highest level.
        /// </summary>
        public double StartXPixel
        {
            get { return GetMercatorPixelAtMaxLevel(ViewBounds.Top, ViewBounds.Left).X; }
        }

        /// <summary>
        /// The north of the area as a pixel y of the Web Mercator grid at the task's highest level.
        /// </summary>
        public double StartYPixel
        {
            get { return GetMercatorPixelAtMaxLevel(ViewBounds.Top, ViewBounds.Left).Y; }
        }

        /// <summary>
        /// The east of the area as a pixel x of the Web Mercator grid at the task's highest level.
        /// </summary>
        public double EndXPixel
        {
            get { return GetMercatorPixelAtMaxLevel(ViewBounds.Bottom, ViewBounds.Right).X; }
        }

        /// <summary>
        /// The south of the area as a pixel y of the Web Mercator grid at the task's highest level.
        /// </summary>
        public double EndYPixel
        {
            get { return GetMercatorPixelAtMaxLevel(ViewBounds.Bottom, ViewBounds.Right).Y; }
        }

        private GPoint GetMercatorPixelAtMaxLevel(double lat, double lng)
        {
            return Projections.MercatorProjection.Instance.FromLatLngToPixel(lat, lng, MaxLevel);
        }

        /// <summary>
        /// The address of the source.
        /// </summary>
        public string URL
        {
            get { return MapProvider != null ? (MapProvider.HostUrl ?? MapProvider.Name) : null; }
        }

        /// <summary>
        /// The calculated tiles, level by level.
        /// </summary>
        public TilesMetaData LTilesMetadatas { get; set; }

        /// <summary>
        /// The area and levels as the data check reads them.
        /// </summary>
        public DownloadTaskScope TaskScope
        {
            get { return taskScope ?? (taskScope = new DownloadTaskScope(this)); }
        }

        /// <summary>
        /// Where the tiles are stored: the tile file in the task's folder.
        /// </summary>
        public DataStoreConfig DataStoreConfig
        {
            get { return dataStoreConfig ?? (dataStoreConfig = new DataStoreConfig(Path.GetDirectoryName(Path.GetFullPath(dbPath)))); }
        }

        #endregion

        #region 计算进度

        /// <summary>
        /// Tiles counted so far by the calculation.
        /// </summary>
        public long AllTilesCount { get; set; }

        /// <summary>
        /// Tiles the calculation has placed so far.
        /// </summary>
        public long FinishCount { get; set; }

        /// <summary>
        /// What the calculation shows while it runs.
        /// </summary>
        public string BufferTimeDisplayStr { get; set; }

        /// <summary>
        /// Whether a boundary calculation is running.
        /// </summary>
        public bool inComplexCalculation { get; set; }

        #endregion

        #region 数量

        /// <summary>
        /// The number of tiles of the task.
        /// </summary>
        public long TileTotal
        {
            get { return Interlocked.Read(ref tileTotal); }
            set { Interlocked.Exchange(ref tileTotal, value); }
        }

        /// <summary>
        /// Tiles stored.
        /// </summary>
        public long SuccessCount
        {
            get { return Interlocked.Read(ref successCount); }
        }

        /// <summary>
        /// Tiles whose fetch failed.
        /// </summary>
        public long FailedCount
        {
            get { return Interlocked.Read(ref failedCount); }
        }

        /// <summary>
        /// Tiles the source has nothing for.
        /// </summary>
        public long NotExistCount
        {
            get { return Interlocked.Read(ref notExistCount); }
        }

        /// <summary>
        /// The failed tiles as the tile file lists them.
        /// </summary>
        public long FailedCountFromDB
        {
            get { return WithDB(conn => AZDBSQLiteHelper.CountTilesByStatus(conn))[AZDBSQLiteHelper.TileFailed]; }
        }

        /// <summary>
        /// Bytes fetched since the value was last set (the task list samples and resets it).
        /// </summary>
        public long DownloadBytesTotal
        {
            get { return Interlocked.Read(ref downloadBytesTotal); }
            set { Interlocked.Exchange(ref downloadBytesTotal, value); }
        }

        /// <summary>
        /// The task's download threads at work.
        /// </summary>
        public int CurrentRunngingThreadCount
        {
            get { return DownloadTaskFactory.GetTaskThreadInstancesCount(this); }
        }

        /// <summary>
        /// Fetched tiles waiting to be stored.
        /// </summary>
        public int WriteQueueLength
        {
            get { return WriteThread != null ? WriteThread.QueueLength : 0; }
        }

        /// <summary>
        /// The tiles not stored yet.
        /// </summary>
        public MapLevelInfo MapLevelInfo
        {
            get { return new MapLevelInfo { LackPiccount = TileTotal - SuccessCount }; }
        }

        /// <summary>
        /// The number of tiles of a level.
        /// </summary>
        public long GetLevelTilesCount(int level)
        {
            long count;
            return levelTileCounts.TryGetValue(level, out count) ? count : 0;
        }

        /// <summary>
        /// Whether the task has failed tiles to fetch again.
        /// </summary>
        public bool HasFailedTileToDownload()
        {
            return FailedCount > 0;
        }

        /// <summary>
        /// The bytes tileCount tiles of this task take: the average stored tile so far, or 20 KB a
        /// tile before any is stored.
        /// </summary>
        public long EstimateFolderAndFileSize(long tileCount)
        {
            long average = File.Exists(dbPath) ? WithDB(conn => AZDBSQLiteHelper.GetAverageTileSize(conn)) : 0;
            return tileCount * (average > 0 ? average : 20 * 1024);
        }

        /// <summary>
        /// Adds changes[s] to the count of tiles of status s (AZDBSQLiteHelper statuses).
        /// </summary>
        internal void AddCounts(long[] changes)
        {
            Interlocked.Add(ref successCount, changes[AZDBSQLiteHelper.TileSuccess]);
            Interlocked.Add(ref failedCount, changes[AZDBSQLiteHelper.TileFailed]);
            Interlocked.Add(ref notExistCount, changes[AZDBSQLiteHelper.TileNotExist]);
        }

        internal void AddDownloadBytes(long bytes)
        {
            Interlocked.Add(ref downloadBytesTotal, bytes);
        }

        /// <summary>
        /// Reads the counts of the tile file: total, per level, stored, failed, missing.
        /// </summary>
        internal void LoadCountsFromDB()
        {
            WithDB(conn =>
            {
                long[] counts = AZDBSQLiteHelper.CountTilesByStatus(conn);
                Interlocked.Exchange(ref successCount, counts[AZDBSQLiteHelper.TileSuccess]);
                Interlocked.Exchange(ref failedCount, counts[AZDBSQLiteHelper.TileFailed]);
                Interlocked.Exchange(ref notExistCount, counts[AZDBSQLiteHelper.TileNotExist]);
                TileTotal = counts.Sum();
                levelTileCounts = AZDBSQLiteHelper.CountTilesByLevel(conn);
                return 0;
            });
        }

        /// <summary>
        /// Counts of the calculated tiles, before the tile file exists.
        /// </summary>
        internal void SetCountsFromCalculation()
        {
            Dictionary<int, long> counts = new Dictionary<int, long>();
            foreach (LevelTilesMetadata level in LTilesMetadatas.Levels)
            {
                counts[level.Z] = level.TileCount;
            }
            levelTileCounts = counts;
            TileTotal = LTilesMetadatas.TileTotal;
        }

        #endregion

        #region 瓦片文件

        /// <summary>
        /// The writer storing this task's fetched tiles while it runs.
        /// </summary>
        internal WriteTilesThread WriteThread;

        /// <summary>
        /// Runs a job on the tile file: on the running task's connection, else on a connection of
        /// its own.
        /// </summary>
        internal T WithDB<T>(Func<SQLiteConnection, T> job)
        {
            lock (DBLock)
            {
                if (DBConnection != null)
                {
                    return job(DBConnection);
                }
                using (SQLiteConnection conn = AZDBSQLiteHelper.GetConnection(dbPath))
                {
                    return job(conn);
                }
            }
        }

        /// <summary>
        /// Whether the tile file lists tile (x, y) of the level.
        /// </summary>
        internal bool HasTile(int level, long x, long y)
        {
            return WithDB(conn => AZDBSQLiteHelper.HasTile(conn, level, x, y));
        }

        /// <summary>
        /// Makes the tile file: its tables, metadata and the calculated tiles, all waiting.
        /// </summary>
        internal void CreateDB()
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(dbPath));
            Directory.CreateDirectory(folder);
            WithDB(conn =>
            {
                AZDBSQLiteHelper.CreateTables(conn);
                AZDBSQLiteHelper.SetMetadata(conn, "name", Name);
                AZDBSQLiteHelper.SetMetadata(conn, "bounds", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", ViewBounds.Left, ViewBounds.Top, ViewBounds.Right, ViewBounds.Bottom));
                AZDBSQLiteHelper.SetMetadata(conn, "MapLevels", string.Join(",", Levels));
                // The tile-service page reads the source and the levels under these names.
                AZDBSQLiteHelper.SetMetadata(conn, "mapname", MapProvider != null ? MapProvider.Name : null);
                AZDBSQLiteHelper.SetMetadata(conn, "levels", string.Join(",", Levels));
                AZDBSQLiteHelper.SetMetadata(conn, "format", IsCompress ? "jpg" : "png");
                foreach (LevelTilesMetadata level in LTilesMetadatas.Levels)
                {
                    AZDBSQLiteHelper.InsertWaitingTiles(conn, level.Z, level.Segments);
                }
                return 0;
            });
            LoadCountsFromDB();
        }

        /// <summary>
        /// Starts handing out the waiting tiles again from the first.
        /// </summary>
        internal void ResetWaitingTiles()
        {
            lock (waitingLock)
            {
                waitingTiles.Clear();
                waitingAfterRowId = 0;
                noMoreWaitingTiles = false;
            }
        }

        /// <summary>
        /// The next tile to fetch, or null when every waiting tile has been handed out. The tiles
        /// are read from the tile file a page at a time.
        /// </summary>
        internal DownloadTile GetNextTile()
        {
            lock (waitingLock)
            {
                if (waitingTiles.Count == 0 && !noMoreWaitingTiles)
                {
                    long last = waitingAfterRowId;
                    List<DownloadTile> page = WithDB(conn => AZDBSQLiteHelper.GetWaitingTiles(conn, waitingAfterRowId, 500, out last));
                    waitingAfterRowId = last;
                    if (page.Count == 0)
                    {
                        noMoreWaitingTiles = true;
                    }
                    foreach (DownloadTile tile in page)
                    {
                        waitingTiles.Enqueue(tile);
                    }
                }
                return waitingTiles.Count > 0 ? waitingTiles.Dequeue() : null;
            }
        }

        /// <summary>
        /// The failed tiles of the tile file, after stored tiles without image bytes are marked
        /// failed; at most limit of them.
        /// </summary>
        internal List<DownloadTile> GetErrorTilesFromDB(int limit)
        {
            List<DownloadTile> tiles = WithDB(conn =>
            {
                AZDBSQLiteHelper.MarkEmptyStoredTilesFailed(conn);
                return AZDBSQLiteHelper.GetTilesOfStatus(conn, AZDBSQLiteHelper.TileFailed, limit);
            });
            LoadCountsFromDB();
            return tiles;
        }

        #endregion

        #region 任务文件

        /// <summary>
        /// The task file of a tile file: &lt;folder&gt;/&lt;task&gt;.azdb gives
        /// &lt;folder&gt;/&lt;task&gt;.tiles.azd.xml.
        /// </summary>
        public static string GetTaskFilePath(string dbPath)
        {
            string folder = Path.GetDirectoryName(dbPath);
            string file = Path.GetFileNameWithoutExtension(dbPath) + ".tiles.azd.xml";
            return string.IsNullOrEmpty(folder) ? file : Path.Combine(folder, file);
        }

        /// <summary>
        /// Saves the task file with the task's state, so the download can go on from it.
        /// </summary>
        public void SaveResumeInfo()
        {
            SaveToFile(TaskFilePath);
        }

        /// <summary>
        /// Writes the task to a task file.
        /// </summary>
        public void SaveToFile(string path)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            XElement root = new XElement("DownloadTask",
                new XAttribute("ID", ID),
                new XAttribute("Name", Name ?? string.Empty),
                new XAttribute("MapProvider", MapProvider != null ? MapProvider.Id.ToString() : string.Empty),
                new XAttribute("MapProviderName", MapProvider != null ? (MapProvider.Name ?? string.Empty) : string.Empty),
                new XAttribute("DbFile", Path.GetFileName(dbPath)),
                new XAttribute("CreateTime", CreateTime.ToString("o", inv)),
                new XAttribute("TaskFinishedTime", TaskFinishedTime.ToString("o", inv)),
                new XAttribute("ThreadCount", ThreadCount),
                new XAttribute("IsCompress", IsCompress),
                new XAttribute("CompressLevel", CompressLevel),
                new XAttribute("StoringMode", StoringMode),
                new XAttribute("DisplayStatus", (int)DisplayStatus),
                new XElement("ViewBounds",
                    new XAttribute("Left", ViewBounds.Left.ToString("R", inv)),
                    new XAttribute("Top", ViewBounds.Top.ToString("R", inv)),
                    new XAttribute("Right", ViewBounds.Right.ToString("R", inv)),
                    new XAttribute("Bottom", ViewBounds.Bottom.ToString("R", inv))),
                new XElement("Levels", string.Join(",", Levels)));
            if (Boundaries != null && Boundaries.Count > 0)
            {
                root.Add(new XElement("Boundaries", Boundaries.Select(ring => new XElement("Ring", ring.Select(p => PointElement("Point", p))))));
            }
            if (Markers != null && Markers.Count > 0)
            {
                root.Add(new XElement("Markers", Markers.Select(m =>
                {
                    XElement marker = PointElement("Marker", m.Point);
                    marker.Add(new XAttribute("Style", m.Style ?? string.Empty), new XAttribute("Text", m.Text ?? string.Empty));
                    return marker;
                })));
            }
            if (SheetLineTiles != null && SheetLineTiles.Count > 0)
            {
                root.Add(new XElement("SheetLineTiles", SheetLineTiles.Select(s => new XElement("SheetLineTile",
                    new XAttribute("Name", s.Name ?? string.Empty),
                    PointElement("TopLeft", s.TopLeft),
                    PointElement("RightBottom", s.RightBottom)))));
            }
            string folder = Path.GetDirectoryName(Path.GetFullPath(path));
            Directory.CreateDirectory(folder);
            new XDocument(root).Save(path);
        }

        /// <summary>
        /// Reads a task from a task file. Its tile file is the one the file names, in the task
        /// file's folder; its source is found by its Id in the list of sources (null when the
        /// list has none of that Id).
        /// </summary>
        public static DownloadTask LoadFromFile(string path)
        {
            CultureInfo inv = CultureInfo.InvariantCulture;
            XElement root = XDocument.Load(path).Root;
            DownloadTask task = new DownloadTask();
            task.ID = (string)root.Attribute("ID") ?? task.ID;
            task.Name = (string)root.Attribute("Name");
            task.MapProvider = FindProvider((string)root.Attribute("MapProvider"), (string)root.Attribute("MapProviderName"));
            string dbFile = (string)root.Attribute("DbFile") ?? (Path.GetFileName(path).Replace(".tiles.azd.xml", string.Empty) + ".azdb");
            task.dbPath = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), dbFile);
            task.CreateTime = DateTime.Parse((string)root.Attribute("CreateTime"), inv, DateTimeStyles.RoundtripKind);
            task.TaskFinishedTime = DateTime.Parse((string)root.Attribute("TaskFinishedTime"), inv, DateTimeStyles.RoundtripKind);
            task.ThreadCount = (int)root.Attribute("ThreadCount");
            task.IsCompress = (bool)root.Attribute("IsCompress");
            task.CompressLevel = (int)root.Attribute("CompressLevel");
            task.StoringMode = (DownloadStoringMode)Enum.Parse(typeof(DownloadStoringMode), (string)root.Attribute("StoringMode"));
            task.DisplayStatus = (DownloadDisplayStatus)(int)root.Attribute("DisplayStatus");
            XElement bounds = root.Element("ViewBounds");
            task.ViewBounds = RectLatLng.FromLTRB(double.Parse((string)bounds.Attribute("Left"), inv), double.Parse((string)bounds.Attribute("Top"), inv),
                double.Parse((string)bounds.Attribute("Right"), inv), double.Parse((string)bounds.Attribute("Bottom"), inv));
            string levels = (string)root.Element("Levels");
            task.Levels = string.IsNullOrEmpty(levels) ? new List<int>() : levels.Split(',').Select(l => int.Parse(l, inv)).ToList();
            XElement boundaries = root.Element("Boundaries");
            if (boundaries != null)
            {
                task.Boundaries = new DownloadBoundaries(boundaries.Elements("Ring").Select(ring => ring.Elements("Point").Select(ReadPoint).ToList()));
            }
            XElement markers = root.Element("Markers");
            if (markers != null)
            {
                task.Markers = markers.Elements("Marker").Select(m => new Marker { Point = ReadPoint(m), Style = (string)m.Attribute("Style"), Text = (string)m.Attribute("Text") }).ToList();
            }
            XElement sheets = root.Element("SheetLineTiles");
            if (sheets != null)
            {
                task.SheetLineTiles = sheets.Elements("SheetLineTile").Select(s => new SheetLineTile
                {
                    Name = (string)s.Attribute("Name"),
                    TopLeft = ReadPoint(s.Element("TopLeft")),
                    RightBottom = ReadPoint(s.Element("RightBottom"))
                }).ToList();
            }
            return task;
        }

        private static GalbeRoProvider FindProvider(string id, string name)
        {
            Guid guid;
            if (Guid.TryParse(id, out guid))
            {
                GalbeRoProvider byId = GalbeRoProviders.List.FirstOrDefault(p => p.Id == guid);
                if (byId != null)
                {
                    return byId;
                }
            }
            return string.IsNullOrEmpty(name) ? null : GalbeRoProviders.GetMapProviderByName(name);
        }

        private static XElement PointElement(string name, PointLatLng point)
        {
            return new XElement(name,
                new XAttribute("Lat", point.Lat.ToString("R", CultureInfo.InvariantCulture)),
                new XAttribute("Lng", point.Lng.ToString("R", CultureInfo.InvariantCulture)));
        }

        private static PointLatLng ReadPoint(XElement element)
        {
            return new PointLatLng(double.Parse((string)element.Attribute("Lat"), CultureInfo.InvariantCulture),
                double.Parse((string)element.Attribute("Lng"), CultureInfo.InvariantCulture));
        }

        #endregion

        #region 状态通知

        internal void OnStatusChanged()
        {
            DownloadTaskDelegate handler = DownloadStatusChangedEvent;
            if (handler != null)
            {
                handler(this);
            }
        }

        internal void OnStoped()
        {
            DownloadTaskDelegate handler = DownloadStopedEvent;
            if (handler != null)
            {
                handler(this);
            }
        }

        #endregion

        public override string ToString()
        {
            return Name;
        }
    }
}
