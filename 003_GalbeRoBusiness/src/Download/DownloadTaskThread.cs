using System;
using System.Drawing;
using System.IO;
using System.Threading;
using GalbeRo.Common;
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
        /// Currently returns null regardless of the task passed to the constructor; read
        /// m_downloadTask for the real task.
        /// </summary>
        public DownloadTask Task { get { return null; } }

        /// <summary>
        /// Currently always returns true and does not reflect the private running field.
        /// </summary>
        public bool Running { get { return true; } }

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

        public void Dispose()
        {
        }

        public void Stop()
        {
        }

        public void Pause()
        {
        }

        public void Restart()
        {
        }

        private void LogMessage(string o)
        {
        }

        public void StartThread()
        {
        }

        private void RunTask()
        {
        }

        public void DownloadOneTile(ref DownloadTile tile, GalbeRoProvider provider, bool usePreTileFill, bool useColorFill,
            ref string errMsg, int tryTimes = 1)
        {
        }

        private PureImage LoadTileImage(ref string errMsg, GalbeRoProvider provider, DownloadTile tile, int tryTimes)
        {
            return null;
        }

        private bool CheckBackTileFile(string backTileFileName)
        {
            return true;
        }

        private bool CheckCompensationFile(string chinaMapCompensationFileFileName)
        {
            return true;
        }

        private MemoryStream GetTileStream(GalbeRoProvider provider, DownloadTile tile, bool useColorFill = false,
     bool useBackTile = false)
        {
            return null;
        }

        private void HandleErrorTile(string msg, ref DownloadTile errorTile)
        {

        }

        /// <summary>
        /// compressLevel defaults to 75 in both BlendImage and CompressImage.
        /// </summary>
        public byte[] BlendImage(MemoryStream[] streams, bool isCompress = false, int compressLevel = 75, bool isWebP = false)
        {
            return null;
        }

        private MemoryStream CompressImage(MemoryStream ms, int compressLevel = 75)
        {
            return null;
        }

        private bool IsValidImage(MemoryStream ms)
        {
            return true;
        }

        private bool CheckTask(DownloadTask task)
        {
            return true;
        }
    }
}
