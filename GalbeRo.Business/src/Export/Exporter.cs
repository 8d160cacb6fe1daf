using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using GalbeRo.Business.Download;
using GalbeRo.Business.GridTool;
using GalbeRo.Projections;

namespace GalbeRo.Business.Export
{
    /// <summary>
    /// 导出器：把下载任务瓦片库（.azdb）中已下载的瓦片按导出参数写成瓦片目录、拼接大图、KMZ 等。
    /// 所有输出写在 DstRootPath 目录下。
    /// </summary>
    public partial class Exporter
    {
        /// <summary>
        /// Rows read from the tile file at a time.
        /// </summary>
        private const int PageLimit = 500;

        private readonly DownloadTask task;
        private long completedCount;
        private long totalCount;
        private volatile bool stopAtOnce;
        private volatile bool failed;

        /// <summary>
        /// The level images written by this run, for the clip preview.
        /// </summary>
        private readonly List<LevelImage> levelImages = new List<LevelImage>();

        /// <summary>
        /// 日志
        /// </summary>
        public event Action<string> OnExportLog;

        /// <summary>
        /// 进度：已导出的瓦片数（总数见 TotalCount）
        /// </summary>
        public event Action<long> OnExportProgress;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="downloadTask">下载任务</param>
        /// <param name="exportParam">导出参数</param>
        public Exporter(DownloadTask downloadTask, ExportParam exportParam)
        {
            task = downloadTask;
            Parameter = exportParam;
            ExportType = exportParam.Rectify ? ExportType.Rectify : ExportType.Multi;
        }

        /// <summary>
        /// 导出参数
        /// </summary>
        public ExportParam Parameter { get; private set; }

        /// <summary>
        /// 本次导出的运行方式：Multi（按级别导出）或 Rectify（坐标定位）
        /// </summary>
        public ExportType ExportType { get; private set; }

        /// <summary>
        /// 停止原因
        /// </summary>
        public StopType StopType { get; set; }

        /// <summary>
        /// 导出是否失败（出错、被停止或不支持）
        /// </summary>
        public bool Failed
        {
            get { return failed || StopType == StopType.ByUserStop; }
            private set { failed = value; }
        }

        /// <summary>
        /// 已导出的瓦片数
        /// </summary>
        public long CompletedCount
        {
            get { return Interlocked.Read(ref completedCount); }
        }

        /// <summary>
        /// 要导出的瓦片数：所选级别中已下载的瓦片
        /// </summary>
        public long TotalCount
        {
            get { return Interlocked.Read(ref totalCount); }
        }

        /// <summary>
        /// 导出根目录：保存路径（未指定时为任务所在目录）下的“输出名字”，默认“任务名_导出类型”
        /// </summary>
        public string DstRootPath
        {
            get
            {
                string dstPath = string.IsNullOrEmpty(Parameter.DstPath) || Parameter.DstPath.Trim().Length == 0
                    ? Path.GetDirectoryName(Path.GetFullPath(task.dbPath))
                    : Parameter.DstPath;
                return Path.Combine(dstPath, RootName + "_" + Parameter.ExportType);
            }
        }

        /// <summary>
        /// The name of the export's files: RootName, else the task's name.
        /// </summary>
        private string RootName
        {
            get { return string.IsNullOrEmpty(Parameter.RootName) ? task.Name : Parameter.RootName; }
        }

        /// <summary>
        /// 执行导出（在导出线程上运行）
        /// </summary>
        public void Export()
        {
            Failed = false;
            StopType = StopType.None;
            stopAtOnce = false;
            Interlocked.Exchange(ref completedCount, 0);
            levelImages.Clear();
            List<LevelTilesBuilder> levels = new List<LevelTilesBuilder>();
            try
            {
                string refused = GetOptionNotExported();
                if (refused != null)
                {
                    Failed = true;
                    Log(string.Format("不支持的导出选项：{0}，未导出", refused));
                    return;
                }
                foreach (int z in GetLevels())
                {
                    levels.Add(new LevelTilesBuilder(z, TileUtil.GetResolution(z), MercatorProjection.Instance.GetLevelScale(z), task));
                }
                Interlocked.Exchange(ref totalCount, levels.Sum(l => l.GetRowCount(true)));
                Directory.CreateDirectory(DstRootPath);
                Log(string.Format("开始导出 [{0}]：{1}，级别 {2}，共 {3} 张瓦片，输出到 {4}", task.Name, Parameter.ExportType,
                    string.Join(",", levels.Select(l => l.Z)), TotalCount, DstRootPath));

                switch (Parameter.ExportType)
                {
                    case ExportType.Tile:
                        ExportTiles(levels);
                        break;
                    case ExportType.Map:
                        ExportImages(levels, ImageKind.Map);
                        break;
                    case ExportType.SplicedMap:
                        ExportImages(levels, ImageKind.Spliced);
                        break;
                    case ExportType.Photo:
                        ExportImages(levels, ImageKind.Photo);
                        break;
                    case ExportType.Rangeimage:
                        ExportImages(levels, ImageKind.Range);
                        break;
                    case ExportType.Grid:
                        ExportImages(levels, ImageKind.Grid);
                        break;
                    case ExportType.Kmz:
                        ExportKmz(levels);
                        break;
                    case ExportType.MtvMap:
                        ExportMBTiles(levels);
                        break;
                    case ExportType.Vector:
                        ExportVector(levels);
                        break;
                    default:
                        Failed = true;
                        Log(string.Format("不支持的导出类型：{0}，未导出", Parameter.ExportType));
                        return;
                }

                if (stopAtOnce)
                {
                    Failed = true;
                    Log(string.Format("导出已停止：已导出 {0} / {1} 张瓦片", CompletedCount, TotalCount));
                }
                else
                {
                    RaiseProgress(CompletedCount);
                    Log(string.Format("导出完成：{0} / {1} 张瓦片，输出到 {2}", CompletedCount, TotalCount, DstRootPath));
                }
            }
            catch (ThreadAbortException)
            {
                Failed = true;
                stopAtOnce = true;
            }
            catch (Exception ex)
            {
                Failed = true;
                Log("导出失败：" + ex.Message);
                LogUtil.Log("Exporter", ex);
            }
            finally
            {
                foreach (LevelTilesBuilder level in levels)
                {
                    level.Close();
                }
            }
        }

        /// <summary>
        /// 立即停止：导出线程与工作线程在当前瓦片之后结束
        /// </summary>
        public void StopAtOnce()
        {
            stopAtOnce = true;
        }

        /// <summary>
        /// 浏览导出结果：返回可用默认程序打开的文件（大图取最低级别那幅）；没有单个文件可打开时
        /// 返回导出目录，并在 error 中说明
        /// </summary>
        public string BrowseOffline(out string error)
        {
            error = string.Empty;
            string file = GetMainFile();
            if (file == null)
            {
                error = string.Format("{0} 导出没有可直接打开的文件，请打开目录 {1}", Parameter.ExportType, DstRootPath);
                return DstRootPath;
            }
            if (!File.Exists(file))
            {
                error = string.Format("没有找到导出文件 {0}", file);
            }
            return file;
        }

        #region 公共

        /// <summary>
        /// The levels to export: those chosen, else every level of the task.
        /// </summary>
        private List<int> GetLevels()
        {
            List<int> levels = Parameter.Levels != null && Parameter.Levels.Count > 0 ? Parameter.Levels : task.Levels;
            return levels.Distinct().OrderBy(z => z).ToList();
        }

        /// <summary>
        /// The first option asked for that the exporter does not carry out: the rectify
        /// (positioning), coordinate system change and split options. Each needs a licence the
        /// screens check before setting it.
        /// </summary>
        private string GetOptionNotExported()
        {
            if (Parameter.Rectify)
            {
                return "坐标定位";
            }
            if (!string.IsNullOrEmpty(Parameter.DstProjWkt))
            {
                return "投影转换";
            }
            if (Parameter.IsSplit)
            {
                return "分割影像";
            }
            return null;
        }

        /// <summary>
        /// The file BrowseOffline opens, or null for an export without one.
        /// </summary>
        private string GetMainFile()
        {
            List<int> levels = GetLevels();
            switch (Parameter.ExportType)
            {
                case ExportType.Map:
                case ExportType.SplicedMap:
                case ExportType.Photo:
                case ExportType.Rangeimage:
                case ExportType.Grid:
                    return levels.Count > 0 ? GetLevelImageFile(levels[0], GetImageFormat(ImageKindOf(Parameter.ExportType)), string.Empty) : null;
                case ExportType.Kmz:
                    return Path.Combine(DstRootPath, RootName + ".kmz");
                case ExportType.MtvMap:
                    return Path.Combine(DstRootPath, RootName + ".mbtiles");
                case ExportType.Vector:
                    return Path.Combine(DstRootPath, "range.shp");
                default:
                    return null;
            }
        }

        private void Log(string message)
        {
            Action<string> handler = OnExportLog;
            if (handler != null)
            {
                handler(message);
            }
        }

        private void RaiseProgress(long completed)
        {
            Action<long> handler = OnExportProgress;
            if (handler != null)
            {
                handler(completed);
            }
        }

        /// <summary>
        /// Counts exported tiles, reporting progress every half percent.
        /// </summary>
        private void AddCompleted(long count)
        {
            long completed = Interlocked.Add(ref completedCount, count);
            long step = Math.Max(1, TotalCount / 200);
            if ((completed - count) / step != completed / step)
            {
                RaiseProgress(completed);
            }
        }

        /// <summary>
        /// The JPEG quality of compressed output: the compress level when it is 1..100, else 75.
        /// </summary>
        private int JpegQuality
        {
            get { return Parameter.CompressLevel >= 1 && Parameter.CompressLevel <= 100 ? Parameter.CompressLevel : 75; }
        }

        /// <summary>
        /// Whether markers are drawn and the task has some.
        /// </summary>
        private bool DrawsMarkers
        {
            get { return Parameter.IsDrawMarkers && task.Markers != null && task.Markers.Count > 0; }
        }

        /// <summary>
        /// Draws the task's markers that reach into the tile whose top-left pixel of level z is
        /// (originX, originY): a red dot, and its text beside it when texts are drawn. A marker near
        /// a tile's edge is drawn on each tile it reaches, so it shows whole once they are joined.
        /// </summary>
        private void DrawMarkers(Graphics graphics, int z, long originX, long originY)
        {
            int margin = Parameter.IsDrawMarkersText ? TileUtil.TileSize : 8;
            using (Font font = new Font(FontFamily.GenericSansSerif, 9f))
            {
                foreach (Marker marker in task.Markers)
                {
                    GPoint p = TileUtil.FromLatLngToPixel(marker.Point, z);
                    float x = p.X - originX;
                    float y = p.Y - originY;
                    if (x < -margin || y < -margin || x > TileUtil.TileSize + margin || y > TileUtil.TileSize + margin)
                    {
                        continue;
                    }
                    graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    graphics.FillEllipse(Brushes.Red, x - 5, y - 5, 10, 10);
                    graphics.DrawEllipse(Pens.White, x - 5, y - 5, 10, 10);
                    if (Parameter.IsDrawMarkersText && !string.IsNullOrEmpty(marker.Text))
                    {
                        graphics.DrawString(marker.Text, font, Brushes.Black, x + 8, y - 8);
                    }
                }
            }
        }

        /// <summary>
        /// A tile's bytes as the tile exports write them: as stored, unless markers are drawn on it
        /// (then PNG) or it is compressed (then JPEG of the compress quality); ext is the
        /// extension of the bytes given back.
        /// </summary>
        private byte[] GetTileFileData(Tile tile, out string ext)
        {
            if (!DrawsMarkers && !Parameter.Compress)
            {
                ext = TileUtil.GetImageExtension(tile.Data);
                return tile.Data;
            }
            using (Bitmap bitmap = new Bitmap(TileUtil.TileSize, TileUtil.TileSize, PixelFormat.Format32bppArgb))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    if (Parameter.Compress)
                    {
                        graphics.Clear(Color.White);
                    }
                    using (Image image = Image.FromStream(new MemoryStream(tile.Data)))
                    {
                        graphics.DrawImage(image, 0, 0, TileUtil.TileSize, TileUtil.TileSize);
                    }
                    if (DrawsMarkers)
                    {
                        DrawMarkers(graphics, tile.Z, tile.X * TileUtil.TileSize, tile.Y * TileUtil.TileSize);
                    }
                }
                ext = Parameter.Compress ? ".jpg" : ".png";
                return Encode(bitmap, Parameter.Compress);
            }
        }

        /// <summary>
        /// PNG bytes of an image, or JPEG bytes of the compress quality.
        /// </summary>
        private byte[] Encode(Bitmap bitmap, bool jpeg)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                if (jpeg)
                {
                    ImageCodecInfo codec = ImageCodecInfo.GetImageEncoders().First(c => c.FormatID == ImageFormat.Jpeg.Guid);
                    using (EncoderParameters parameters = new EncoderParameters(1))
                    {
                        parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)JpegQuality);
                        bitmap.Save(stream, codec, parameters);
                    }
                }
                else
                {
                    bitmap.Save(stream, ImageFormat.Png);
                }
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Reads the stored tiles of a level page by page and hands each to write; reading is
        /// serialised on the level (its connection), writing is not. Pages are shared out to
        /// ThreadsCount threads (at least one), each page a ToTileTaskParam.
        /// </summary>
        private void ForEachTile(List<LevelTilesBuilder> levels, int threadCount, Action<Tile> write)
        {
            Queue<ToTileTaskParam> pages = new Queue<ToTileTaskParam>();
            foreach (LevelTilesBuilder level in levels)
            {
                long rows = level.GetRowCount(false);
                for (int page = 0; (long)page * PageLimit < rows; page++)
                {
                    pages.Enqueue(new ToTileTaskParam { levelTiles = level, pageSql = level.BuildOnePageSql(page, PageLimit) });
                }
            }
            Exception error = null;
            ThreadStart work = () =>
            {
                try
                {
                    while (!stopAtOnce && error == null)
                    {
                        ToTileTaskParam page;
                        lock (pages)
                        {
                            if (pages.Count == 0)
                            {
                                return;
                            }
                            page = pages.Dequeue();
                        }
                        foreach (Tile tile in ReadPage(page))
                        {
                            if (stopAtOnce)
                            {
                                return;
                            }
                            write(tile);
                            AddCompleted(1);
                        }
                    }
                }
                catch (Exception ex)
                {
                    error = error ?? ex;
                }
            };
            List<Thread> threads = new List<Thread>();
            for (int i = 1; i < Math.Max(1, threadCount); i++)
            {
                Thread thread = new Thread(work) { IsBackground = true };
                threads.Add(thread);
                thread.Start();
            }
            try
            {
                work();
            }
            finally
            {
                // Stopping this thread stops the others too.
                if (error != null || (Thread.CurrentThread.ThreadState & ThreadState.AbortRequested) != 0)
                {
                    stopAtOnce = true;
                }
                foreach (Thread thread in threads)
                {
                    thread.Join();
                }
            }
            if (error != null)
            {
                throw new IOException(error.Message, error);
            }
        }

        /// <summary>
        /// The stored tiles of one page.
        /// </summary>
        private List<Tile> ReadPage(ToTileTaskParam page)
        {
            List<Tile> tiles = new List<Tile>();
            lock (page.levelTiles)
            {
                using (System.Data.SQLite.SQLiteDataReader reader = page.levelTiles.GetOnePageReader(page.pageSql))
                {
                    while (reader.Read())
                    {
                        Tile tile = page.levelTiles.TransReaderRowToTile(reader, Function.Export, task.MapProvider);
                        if (tile != null)
                        {
                            tiles.Add(tile);
                        }
                    }
                }
            }
            return tiles;
        }

        #endregion
    }
}
