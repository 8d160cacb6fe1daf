using System;
using System.Collections.Generic;
using System.Threading;
using GalbeRo.Business.DB;

namespace GalbeRo.Business.Download
{
    /// <summary>
    /// Stores the tiles a task's download threads fetch in the task's tile file, on a thread of
    /// its own, a batch per transaction, and keeps the task's counts with the file.
    /// </summary>
    public class WriteTilesThread
    {
        /// <summary>
        /// The most tiles written in one transaction.
        /// </summary>
        private const int BatchSize = 200;

        private readonly DownloadTask task;
        private readonly Queue<DownloadTile> queue = new Queue<DownloadTile>();
        private readonly object queueLock = new object();
        private Thread thread;
        private bool stopping;

        public WriteTilesThread(DownloadTask task)
        {
            this.task = task;
        }

        /// <summary>
        /// A message about a batch that could not be stored.
        /// </summary>
        public event LogDelegate LogEvent;

        /// <summary>
        /// Fetched tiles not stored yet.
        /// </summary>
        public int QueueLength
        {
            get
            {
                lock (queueLock)
                {
                    return queue.Count;
                }
            }
        }

        public void Start()
        {
            stopping = false;
            thread = new Thread(Run) { IsBackground = true, Name = "WriteTiles " + task.Name };
            thread.Start();
        }

        /// <summary>
        /// Hands a fetched tile over to be stored.
        /// </summary>
        public void Enqueue(DownloadTile tile)
        {
            lock (queueLock)
            {
                queue.Enqueue(tile);
                Monitor.Pulse(queueLock);
            }
        }

        /// <summary>
        /// Stores what is queued, then ends the thread; returns when it has ended.
        /// </summary>
        public void Stop()
        {
            lock (queueLock)
            {
                stopping = true;
                Monitor.Pulse(queueLock);
            }
            if (thread != null && thread != Thread.CurrentThread)
            {
                thread.Join();
            }
        }

        private void Run()
        {
            while (true)
            {
                List<DownloadTile> batch = new List<DownloadTile>();
                lock (queueLock)
                {
                    while (queue.Count == 0 && !stopping)
                    {
                        Monitor.Wait(queueLock);
                    }
                    if (queue.Count == 0 && stopping)
                    {
                        return;
                    }
                    while (queue.Count > 0 && batch.Count < BatchSize)
                    {
                        batch.Add(queue.Dequeue());
                    }
                }
                Write(batch);
            }
        }

        private void Write(List<DownloadTile> batch)
        {
            long[] changes = new long[4];
            try
            {
                task.WithDB(conn =>
                {
                    AZDBSQLiteHelper.WriteTiles(conn, batch, changes);
                    return 0;
                });
                foreach (DownloadTile tile in batch)
                {
                    tile.IsStoredSuccess = !tile.IsFailTile;
                    // The image bytes are in the file now.
                    tile.Data = null;
                }
                task.AddCounts(changes);
            }
            catch (Exception ex)
            {
                // The batch stays waiting in the file and is fetched again on the next start.
                LogHelper.StorageLog(string.Format("{0}: {1} tiles could not be stored", task.Name, batch.Count), ex);
                LogDelegate log = LogEvent;
                if (log != null)
                {
                    log(string.Format("{0}:瓦片写入失败 {1}", task.Name, ex.Message), false, 2);
                }
            }
        }
    }
}
