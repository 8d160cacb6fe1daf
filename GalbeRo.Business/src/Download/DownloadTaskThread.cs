using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using GalbeRo.Business.Common;
using GalbeRo.CommonTypes;
using GalbeRo.MapProviders;
using GalbeRo.Util;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;

namespace GalbeRo.Business.Download
{
    public class DownloadTaskThread
    {
        /// <summary>
        /// Static, so the lock and timerInterval are shared by every DownloadTaskThread instance,
        /// not held per thread.
        /// </summary>
        static object lockObj = new object();

        static DateTime timerInterval = DateTime.Now;

        /// <summary>
        /// The thread guid identify this thread.
        /// </summary>
        public Guid Guid = Guid.NewGuid();

        bool running = true;

        /// <summary>
        /// The task passed to the constructor.
        /// </summary>
        public DownloadTask Task { get { return m_downloadTask; } }

        /// <summary>
        /// Whether the thread is fetching tiles: false once it was paused or stopped or has run
        /// out of tiles.
        /// </summary>
        public bool Running { get { return running; } }

        /// <summary>
        /// The <see cref="DownloadTask"/> this thread is executing
        /// </summary>
        DownloadTask m_downloadTask;

        Thread thread_task;

        public event DownloadThreadExitDelegate DownloadThreadExitEvent;

        /// <summary>
        /// The write thread is to save the tile to the map image cache
        /// </summary>
        WriteTilesThread writeThread;

        byte[] memoryStreamBuffer;

        private int retrySec = 0;

        private Color BadTileBackColor = Color.Empty;

        private DateTime lastLogRetryDate;

        private WebPUtil webPUtil;

        public event LogDelegate LogEvent;

        public event LogDownloadInfoDelegate LogDownloadInfoEvent;

        /// <summary>
        /// The parameterless constructor leaves the task, write thread and WebP helper unset.
        /// </summary>
        public DownloadTaskThread()
        {
        }

        /// <summary>
        /// Constructor of DownloadTaskThread
        /// </summary>
        /// <param name="task">
        /// The task this downloadTaskThread will execute
        /// </param>
        /// <param name="writeThread">
        /// The write thread is to save tile to image cache
        /// </param>
        public DownloadTaskThread(DownloadTask task, WriteTilesThread writeThread)
        {
            // The task is required; the assert documents that a null task is a caller error rather
            // than a supported state.
            Debuger.Assert(task != null);
            this.m_downloadTask = task;
            // The write thread is shared with the caller; this class hands finished tiles to it
            // rather than owning it.
            this.writeThread = writeThread;

            // The WebP helper is created only in a 64-bit process; in a 32-bit process webPUtil
            // stays null, so any WebP path must check it first.
            if (EnvironmentCheck.CheckProcess64BitVersion())
            {
                webPUtil = new WebPUtil();
            }
        }

        /// <summary>
        /// The tries a tile gets before it counts as failed.
        /// </summary>
        private const int TileTryTimes = 2;

        /// <summary>
        /// The most seconds a thread waits before trying a tile again.
        /// </summary>
        private const int MaxRetrySec = 5;

        /// <summary>
        /// Retry messages are logged at most this often, by all threads together.
        /// </summary>
        private static readonly TimeSpan RetryLogInterval = TimeSpan.FromSeconds(5);

        /// <summary>
        /// The image stored for a tile the source has nothing for, when filling with the
        /// background tile is on.
        /// </summary>
        public static readonly string BackTileFileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BackTile.png");

        /// <summary>
        /// Stops the thread and lets go of its buffers.
        /// </summary>
        public void Dispose()
        {
            Stop();
            memoryStreamBuffer = null;
            webPUtil = null;
        }

        /// <summary>
        /// Ends the loop after the tile being fetched.
        /// </summary>
        public void Stop()
        {
            running = false;
        }

        /// <summary>
        /// Ends the loop after the tile being fetched; the tiles not fetched stay waiting in the
        /// task's tile file, and Restart goes on with them.
        /// </summary>
        public void Pause()
        {
            running = false;
        }

        /// <summary>
        /// Runs the loop again after a pause (does nothing while it still runs).
        /// </summary>
        public void Restart()
        {
            if (thread_task != null && thread_task.IsAlive)
            {
                return;
            }
            StartThread();
        }

        private void LogMessage(string message)
        {
            System.Diagnostics.Trace.WriteLine(message);
            LogDelegate log = LogEvent;
            if (log != null)
            {
                log(message, false, 0);
            }
        }

        /// <summary>
        /// Starts the loop on a background thread.
        /// </summary>
        public void StartThread()
        {
            running = true;
            thread_task = new Thread(RunTask) { IsBackground = true, Name = "Download " + Guid };
            thread_task.Start();
        }

        /// <summary>
        /// Fetches the task's waiting tiles one after the other and hands each to the write
        /// thread, until none is left or the thread is paused or stopped; then raises
        /// DownloadThreadExitEvent.
        /// </summary>
        private void RunTask()
        {
            try
            {
                if (!CheckTask(m_downloadTask))
                {
                    LogMessage(string.Format("{0}: 下载任务不完整，无法下载", m_downloadTask != null ? m_downloadTask.Name : null));
                    return;
                }
                bool usePreTileFill = false;
                bool useColorFill = false;
                try
                {
                    usePreTileFill = ApplicationConfig.DownloadPreTileFillEnabled;
                    useColorFill = ApplicationConfig.DownloadColorFillEnabled;
                }
                catch (Exception ex)
                {
                    // Without the settings store the tiles are not filled.
                    LogHelper.Error(ex);
                }
                while (running)
                {
                    DownloadTile tile = m_downloadTask.GetNextTile();
                    if (tile == null)
                    {
                        break;
                    }
                    string errMsg = null;
                    DownloadOneTile(ref tile, m_downloadTask.MapProvider, usePreTileFill, useColorFill, ref errMsg, TileTryTimes);
                    writeThread.Enqueue(tile);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
                LogMessage(string.Format("{0}: 下载线程异常 {1}", m_downloadTask.Name, ex.Message));
            }
            finally
            {
                running = false;
                DownloadThreadExitDelegate exit = DownloadThreadExitEvent;
                if (exit != null)
                {
                    exit(this);
                }
            }
        }

        /// <summary>
        /// Fetches a tile: from each layer of the source (its overlays under it, then itself),
        /// blended into one image and compressed when the task says so. A fetch that fails after
        /// tryTimes tries marks the tile failed (errMsg says why). A tile the source has nothing
        /// for gets the background tile (usePreTileFill) or a tile of the not-found colour
        /// (useColorFill) and counts as blank, or else stays without data.
        /// </summary>
        public void DownloadOneTile(ref DownloadTile tile, GalbeRoProvider provider, bool usePreTileFill, bool useColorFill,
            ref string errMsg, int tryTimes = 1)
        {
            tile.DownloadTimes++;
            tile.IsFailTile = false;
            tile.IsEmptyTile = false;
            tile.Data = null;
            try
            {
                List<MemoryStream> streams = new List<MemoryStream>();
                foreach (GalbeRoProvider layer in GetLayers(provider))
                {
                    string layerError = null;
                    PureImage image = LoadTileImage(ref layerError, layer, tile, tryTimes);
                    if (layerError != null)
                    {
                        errMsg = layerError;
                        HandleErrorTile(errMsg, ref tile);
                        return;
                    }
                    if (image != null)
                    {
                        using (image)
                        {
                            if (image.Data != null && image.Data.Length > 0)
                            {
                                streams.Add(new MemoryStream(image.Data.ToArray()));
                            }
                        }
                    }
                }
                if (streams.Count == 0)
                {
                    MemoryStream fill = GetTileStream(provider, tile, useColorFill, usePreTileFill);
                    if (fill != null)
                    {
                        tile.Data = fill.ToArray();
                        tile.IsEmptyTile = true;
                    }
                    return;
                }
                foreach (MemoryStream stream in streams)
                {
                    if (!IsValidImage(stream))
                    {
                        errMsg = "瓦片数据不是有效的图片";
                        HandleErrorTile(errMsg, ref tile);
                        return;
                    }
                }
                tile.Data = BlendImage(streams.ToArray(), m_downloadTask.IsCompress, m_downloadTask.CompressLevel);
                m_downloadTask.AddDownloadBytes(tile.Data.Length);
                retrySec = 0;
                LogDownloadInfoDelegate info = LogDownloadInfoEvent;
                if (info != null)
                {
                    info(m_downloadTask, tile, tile.Data.Length, null);
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                HandleErrorTile(errMsg, ref tile);
            }
        }

        /// <summary>
        /// The layers a tile of the source is made of, bottom first: its overlays, then the
        /// source itself (unless it is one of them).
        /// </summary>
        private static List<GalbeRoProvider> GetLayers(GalbeRoProvider provider)
        {
            List<GalbeRoProvider> layers = new List<GalbeRoProvider>();
            GalbeRoProvider[] overlays = provider.Overlays;
            if (overlays != null)
            {
                foreach (GalbeRoProvider overlay in overlays)
                {
                    if (overlay != null && !layers.Contains(overlay))
                    {
                        layers.Add(overlay);
                    }
                }
            }
            if (!layers.Contains(provider))
            {
                layers.Add(provider);
            }
            return layers;
        }

        /// <summary>
        /// Reads a tile of a source through the map manager, tryTimes tries at most, waiting
        /// retrySec seconds (growing with each failure, up to MaxRetrySec) before the next. Null
        /// with errMsg null: the source has nothing there; null with errMsg: every try failed.
        /// </summary>
        private PureImage LoadTileImage(ref string errMsg, GalbeRoProvider provider, DownloadTile tile, int tryTimes)
        {
            for (int i = 1; i <= tryTimes; i++)
            {
                Exception error;
                PureImage image = Singleton<AZMaps>.Instance.GetImageFrom(provider, new GPoint(tile.X, tile.Y), tile.Z, out error);
                if (error == null)
                {
                    errMsg = null;
                    return image;
                }
                errMsg = error.Message;
                if (i < tryTimes)
                {
                    LogRetry(tile, error);
                    if (retrySec > 0)
                    {
                        Thread.Sleep(retrySec * 1000);
                    }
                    retrySec = Math.Min(retrySec + 1, MaxRetrySec);
                }
            }
            return null;
        }

        /// <summary>
        /// Logs a retry, at most once every RetryLogInterval for all threads together.
        /// </summary>
        private void LogRetry(DownloadTile tile, Exception error)
        {
            lock (lockObj)
            {
                if (DateTime.Now - timerInterval < RetryLogInterval)
                {
                    return;
                }
                timerInterval = DateTime.Now;
            }
            lastLogRetryDate = DateTime.Now;
            LogMessage(string.Format("{0}: 瓦片{1}下载失败，重试中 {2}", m_downloadTask.Name, tile, error.Message));
        }

        /// <summary>
        /// Whether the background tile file is there and an image.
        /// </summary>
        private bool CheckBackTileFile(string backTileFileName)
        {
            return CheckImageFile(backTileFileName);
        }

        /// <summary>
        /// Whether the compensation tile file of the China maps is there and an image.
        /// </summary>
        private bool CheckCompensationFile(string chinaMapCompensationFileFileName)
        {
            return CheckImageFile(chinaMapCompensationFileFileName);
        }

        private bool CheckImageFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                return false;
            }
            using (MemoryStream stream = ReadFile(fileName))
            {
                return IsValidImage(stream);
            }
        }

        private MemoryStream ReadFile(string fileName)
        {
            if (memoryStreamBuffer == null)
            {
                memoryStreamBuffer = new byte[64 * 1024];
            }
            MemoryStream result = new MemoryStream();
            using (FileStream file = File.OpenRead(fileName))
            {
                int read;
                while ((read = file.Read(memoryStreamBuffer, 0, memoryStreamBuffer.Length)) > 0)
                {
                    result.Write(memoryStreamBuffer, 0, read);
                }
            }
            result.Position = 0;
            return result;
        }

        /// <summary>
        /// What is stored for a tile the source has nothing for: the background tile file
        /// (useBackTile, when the file is there), else a tile of the not-found colour
        /// (useColorFill), else null.
        /// </summary>
        private MemoryStream GetTileStream(GalbeRoProvider provider, DownloadTile tile, bool useColorFill = false,
     bool useBackTile = false)
        {
            if (useBackTile && CheckBackTileFile(BackTileFileName))
            {
                return ReadFile(BackTileFileName);
            }
            if (!useColorFill)
            {
                return null;
            }
            if (BadTileBackColor == Color.Empty)
            {
                try
                {
                    BadTileBackColor = Color.FromArgb(ApplicationConfig.NotFoundTileColor);
                }
                catch (Exception ex)
                {
                    LogHelper.Error(ex);
                    BadTileBackColor = Color.Red;
                }
            }
            GSize size = provider.Projection.TileSize;
            using (Bitmap bitmap = new Bitmap((int)size.Width, (int)size.Height, PixelFormat.Format32bppArgb))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(BadTileBackColor);
                }
                MemoryStream stream = new MemoryStream();
                bitmap.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                return stream;
            }
        }

        /// <summary>
        /// Marks a tile failed (no data), tells the listeners why.
        /// </summary>
        private void HandleErrorTile(string msg, ref DownloadTile errorTile)
        {
            errorTile.IsFailTile = true;
            errorTile.IsEmptyTile = false;
            errorTile.Data = null;
            LogDownloadInfoDelegate info = LogDownloadInfoEvent;
            if (info != null)
            {
                info(m_downloadTask, errorTile, 0, msg);
            }
        }

        /// <summary>
        /// compressLevel defaults to 75 in both BlendImage and CompressImage.
        /// </summary>
        /// <remarks>
        /// The layers are drawn one over the other in order, the first at the bottom, on an image
        /// the size of the first. A single layer is kept byte for byte unless it is compressed
        /// (JPEG of quality compressLevel) or made WebP (quality compressLevel; only in a 64-bit
        /// process, where the WebP helper exists; otherwise PNG).
        /// </remarks>
        public byte[] BlendImage(MemoryStream[] streams, bool isCompress = false, int compressLevel = 75, bool isWebP = false)
        {
            if (streams.Length == 1 && !isCompress && !isWebP)
            {
                return streams[0].ToArray();
            }
            Bitmap blended = null;
            try
            {
                foreach (MemoryStream stream in streams)
                {
                    stream.Position = 0;
                    using (Image layer = Image.FromStream(stream))
                    {
                        if (blended == null)
                        {
                            blended = new Bitmap(layer.Width, layer.Height, PixelFormat.Format32bppArgb);
                        }
                        using (Graphics graphics = Graphics.FromImage(blended))
                        {
                            graphics.DrawImage(layer, 0, 0, blended.Width, blended.Height);
                        }
                    }
                }
                if (blended == null)
                {
                    return null;
                }
                if (isWebP && webPUtil != null)
                {
                    return webPUtil.Encode(blended, compressLevel);
                }
                using (MemoryStream png = new MemoryStream())
                {
                    blended.Save(png, ImageFormat.Png);
                    if (!isCompress)
                    {
                        return png.ToArray();
                    }
                    using (MemoryStream compressed = CompressImage(png, compressLevel))
                    {
                        return compressed.ToArray();
                    }
                }
            }
            finally
            {
                if (blended != null)
                {
                    blended.Dispose();
                }
            }
        }

        /// <summary>
        /// The image re-encoded as JPEG of quality compressLevel (10..100).
        /// </summary>
        private MemoryStream CompressImage(MemoryStream ms, int compressLevel = 75)
        {
            ms.Position = 0;
            ImageCodecInfo jpeg = null;
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
            {
                if (codec.FormatID == ImageFormat.Jpeg.Guid)
                {
                    jpeg = codec;
                }
            }
            MemoryStream result = new MemoryStream();
            using (Image image = Image.FromStream(ms))
            using (EncoderParameters parameters = new EncoderParameters(1))
            {
                parameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)Math.Max(10, Math.Min(100, compressLevel)));
                image.Save(result, jpeg, parameters);
            }
            result.Position = 0;
            return result;
        }

        /// <summary>
        /// Whether the bytes are an image: one the system can read, or WebP (RIFF....WEBP).
        /// </summary>
        private bool IsValidImage(MemoryStream ms)
        {
            byte[] head = new byte[12];
            ms.Position = 0;
            int read = ms.Read(head, 0, head.Length);
            ms.Position = 0;
            if (read == 12 && head[0] == 'R' && head[1] == 'I' && head[2] == 'F' && head[3] == 'F'
                && head[8] == 'W' && head[9] == 'E' && head[10] == 'B' && head[11] == 'P')
            {
                return true;
            }
            try
            {
                using (Image.FromStream(ms, false, false))
                {
                    return true;
                }
            }
            catch (ArgumentException)
            {
                return false;
            }
            finally
            {
                ms.Position = 0;
            }
        }

        /// <summary>
        /// Whether the task can be downloaded: it has a source, levels and its tile file.
        /// </summary>
        private bool CheckTask(DownloadTask task)
        {
            return task != null && task.MapProvider != null && task.Levels != null && task.Levels.Count > 0
                && !string.IsNullOrEmpty(task.dbPath) && File.Exists(task.dbPath);
        }
    }
}
