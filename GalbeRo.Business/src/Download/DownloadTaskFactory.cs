using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using GalbeRo.Business.DB;
using GalbeRo.MapProviders;

namespace GalbeRo.Business.Download
{
    /// <summary>
    /// Holds the download tasks and runs them: each running task has a write thread storing its
    /// tiles and ThreadCount download threads fetching them. The tasks are listed in the task
    /// list database (TaskDBFile: each task's id, task file and thread count), so they come back
    /// with InitDownload when the program starts again.
    /// </summary>
    public static class DownloadTaskFactory
    {
        private static readonly object SyncRoot = new object();

        private static readonly List<DownloadTask> tasks = new List<DownloadTask>();

        /// <summary>
        /// The download threads of each running task.
        /// </summary>
        private static readonly Dictionary<DownloadTask, List<DownloadTaskThread>> taskThreads = new Dictionary<DownloadTask, List<DownloadTaskThread>>();

        /// <summary>
        /// The state each task's threads were ended for (Paused or Stopped); a task ending on its
        /// own is not listed.
        /// </summary>
        private static readonly Dictionary<DownloadTask, DownloadDisplayStatus> endRequests = new Dictionary<DownloadTask, DownloadDisplayStatus>();

        /// <summary>
        /// Tasks whose last thread is storing their tiles and closing the run.
        /// </summary>
        private static readonly HashSet<DownloadTask> finishing = new HashSet<DownloadTask>();

        /// <summary>
        /// The task list database.
        /// </summary>
        public static string TaskDBFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DownloadTasks.db");

        /// <summary>
        /// A task was added to the list.
        /// </summary>
        public static event DownloadTaskDelegate AddDownloadTaskEvent;

        /// <summary>
        /// Messages of the downloads.
        /// </summary>
        public static event LogDelegate DownloadLogEvent;

        /// <summary>
        /// A task's tile file is to be shown as a map.
        /// </summary>
        public static event OpenOfflineMapDelegate OpenOfflineMapEvent;

        /// <summary>
        /// The tasks, in the order they were added.
        /// </summary>
        public static List<DownloadTask> Tasks
        {
            get { return tasks; }
        }

        #region 任务列表

        /// <summary>
        /// Loads the tasks of the task list database. A task left running when the program ended
        /// is paused; a task whose task file is gone is dropped from the list.
        /// </summary>
        public static void InitDownload()
        {
            lock (SyncRoot)
            {
                foreach (string[] row in ReadTaskRows())
                {
                    string id = row[0];
                    string taskFile = row[1];
                    if (tasks.Any(t => t.ID == id))
                    {
                        continue;
                    }
                    if (!File.Exists(taskFile))
                    {
                        DeleteTaskRow(id);
                        continue;
                    }
                    try
                    {
                        DownloadTask task = DownloadTask.LoadFromFile(taskFile);
                        task.ThreadCount = int.Parse(row[2]);
                        if (File.Exists(task.dbPath))
                        {
                            task.LoadCountsFromDB();
                        }
                        if (task.DisplayStatus == DownloadDisplayStatus.Downloading)
                        {
                            task.DisplayStatus = DownloadDisplayStatus.Paused;
                        }
                        RectifyDisplayStatus(task);
                        tasks.Add(task);
                    }
                    catch (Exception ex)
                    {
                        Log(string.Format("加载下载任务失败[{0}]: {1}", taskFile, ex.Message), false, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Adds a task to the list. A new task (isNew) gets its tile file, listing its calculated
        /// tiles as waiting, and its task file, and is entered in the task list database; a task
        /// read back from its file (GetTaskFromFileAndInsertToDB) has them already. False when the
        /// list has a task of the same id or the same tile file.
        /// </summary>
        public static bool Add(DownloadTask task, bool isNew)
        {
            lock (SyncRoot)
            {
                if (tasks.Any(t => t.ID == task.ID || SamePath(t.dbPath, task.dbPath)))
                {
                    return false;
                }
                if (isNew)
                {
                    try
                    {
                        task.CreateDB();
                        task.SaveResumeInfo();
                        SaveTaskRow(task);
                    }
                    catch (Exception ex)
                    {
                        task.DisplayStatus = DownloadDisplayStatus.Error;
                        Log(string.Format("{0}:创建下载任务文件失败 {1}", task.Name, ex.Message), true, 2);
                    }
                }
                tasks.Add(task);
            }
            DownloadTaskDelegate added = AddDownloadTaskEvent;
            if (added != null)
            {
                added(task);
            }
            return true;
        }

        /// <summary>
        /// Takes a task off the list and out of the task list database; with deleteFile its tile
        /// file and task file are deleted as well. False while the task downloads.
        /// </summary>
        public static bool Remove(DownloadTask task, bool deleteFile)
        {
            lock (SyncRoot)
            {
                if (GetTaskThreadInstancesCount(task) > 0)
                {
                    return false;
                }
                tasks.Remove(task);
                DeleteTaskRow(task.ID);
            }
            if (deleteFile)
            {
                SQLiteConnection.ClearAllPools();
                if (File.Exists(task.dbPath))
                {
                    File.Delete(task.dbPath);
                }
                if (File.Exists(task.TaskFilePath))
                {
                    File.Delete(task.TaskFilePath);
                }
            }
            return true;
        }

        /// <summary>
        /// Reads a task from a task file (*.tiles.azd.xml) and enters it in the task list database.
        /// When its tile file is missing (a task file brought from elsewhere), the tiles are
        /// calculated again and the tile file made, all waiting. Add(task, false) then lists it.
        /// </summary>
        public static bool GetTaskFromFileAndInsertToDB(string path, out DownloadTask task)
        {
            task = null;
            try
            {
                task = DownloadTask.LoadFromFile(path);
                if (File.Exists(task.dbPath))
                {
                    task.LoadCountsFromDB();
                }
                else
                {
                    if (task.MapProvider == null)
                    {
                        Log(string.Format("{0}:找不到任务的地图源", task.Name), false, 1);
                        return false;
                    }
                    new GridTilesCalculator().CaculateAreaTiles(task);
                    task.CreateDB();
                }
                if (task.DisplayStatus == DownloadDisplayStatus.Downloading)
                {
                    task.DisplayStatus = DownloadDisplayStatus.Paused;
                }
                RectifyDisplayStatus(task);
                task.SaveToFile(task.TaskFilePath);
                SaveTaskRow(task);
                return true;
            }
            catch (Exception ex)
            {
                Log(string.Format("加载下载任务失败[{0}]: {1}", path, ex.Message), false, 2);
                return false;
            }
        }

        /// <summary>
        /// Sets a task's thread count and keeps it in the task list database.
        /// </summary>
        public static void UpdateTaskThreadsToDB(DownloadTask task, int threads)
        {
            task.ThreadCount = threads;
            SaveTaskRow(task);
        }

        public static int GetTaskCount()
        {
            lock (SyncRoot)
            {
                return tasks.Count;
            }
        }

        /// <summary>
        /// The tasks downloading now.
        /// </summary>
        public static int GetRunningTasksCount()
        {
            lock (SyncRoot)
            {
                return taskThreads.Count;
            }
        }

        /// <summary>
        /// The task's download threads still fetching.
        /// </summary>
        public static int GetTaskThreadInstancesCount(DownloadTask task)
        {
            lock (SyncRoot)
            {
                List<DownloadTaskThread> threads;
                return taskThreads.TryGetValue(task, out threads) ? threads.Count(t => t.Running) : 0;
            }
        }

        /// <summary>
        /// Shows a task's tile file as a map (OpenOfflineMapEvent).
        /// </summary>
        public static void OpenOfflineMap(GalbeRoProvider provider, string taskName)
        {
            OpenOfflineMapDelegate open = OpenOfflineMapEvent;
            if (open != null)
            {
                open(provider, taskName);
            }
        }

        #endregion

        #region 下载控制

        /// <summary>
        /// Starts or resumes a task: its waiting tiles are fetched by ThreadCount threads. With
        /// ApplicationConfig.MaxDownloadTasks tasks running already, the task waits (Waiting) for
        /// a free slot instead.
        /// </summary>
        public static void StartDownload(DownloadTask task)
        {
            if (task == null)
            {
                return;
            }
            lock (SyncRoot)
            {
                if (taskThreads.ContainsKey(task))
                {
                    return;
                }
                if (taskThreads.Count >= GetMaxDownloadTasks())
                {
                    task.DisplayStatus = DownloadDisplayStatus.Waiting;
                }
                else
                {
                    try
                    {
                        Run(task);
                    }
                    catch (Exception ex)
                    {
                        task.DisplayStatus = DownloadDisplayStatus.Error;
                        task.WorkingStatus = DownloadWorkingStatus.Stopped;
                        Log(string.Format("{0}:启动下载失败 {1}", task.Name, ex.Message), true, 2);
                    }
                }
            }
            task.OnStatusChanged();
        }

        /// <summary>
        /// Pauses a running task; its threads end after the tiles they are fetching.
        /// </summary>
        public static void PauseDownload(DownloadTask task)
        {
            EndThreads(task, DownloadDisplayStatus.Paused);
        }

        /// <summary>
        /// Stops a running task; its threads end after the tiles they are fetching.
        /// </summary>
        public static void StopDownload(DownloadTask task)
        {
            EndThreads(task, DownloadDisplayStatus.Stopped);
        }

        /// <summary>
        /// Fetches a task's failed tiles again: they are set waiting and the task is started.
        /// </summary>
        public static void DownloadFailedTiles(DownloadTask task)
        {
            lock (SyncRoot)
            {
                if (taskThreads.ContainsKey(task))
                {
                    return;
                }
            }
            task.WithDB(conn => AZDBSQLiteHelper.ChangeStatus(conn, AZDBSQLiteHelper.TileFailed, AZDBSQLiteHelper.TileWaiting));
            task.LoadCountsFromDB();
            StartDownload(task);
        }

        /// <summary>
        /// Sets a task's DisplayStatus from its counts when it is not running: Completed when every
        /// tile is stored, CompletedWithFailures when the rest failed or is missing at the source
        /// and some are stored, Failed when none is stored; a task with tiles still waiting keeps
        /// Paused or Stopped, or else is Waiting.
        /// </summary>
        public static void RectifyDisplayStatus(DownloadTask task)
        {
            lock (SyncRoot)
            {
                if (taskThreads.ContainsKey(task))
                {
                    return;
                }
            }
            if (task.DisplayStatus == DownloadDisplayStatus.Error)
            {
                return;
            }
            long waiting = task.TileTotal - task.SuccessCount - task.FailedCount - task.NotExistCount;
            if (waiting > 0)
            {
                if (task.DisplayStatus != DownloadDisplayStatus.Paused && task.DisplayStatus != DownloadDisplayStatus.Stopped)
                {
                    task.DisplayStatus = DownloadDisplayStatus.Waiting;
                }
            }
            else if (task.FailedCount == 0 && task.NotExistCount == 0)
            {
                task.DisplayStatus = DownloadDisplayStatus.Completed;
            }
            else if (task.SuccessCount > 0)
            {
                task.DisplayStatus = DownloadDisplayStatus.CompletedWithFailures;
            }
            else
            {
                task.DisplayStatus = DownloadDisplayStatus.Failed;
            }
        }

        /// <summary>
        /// Stops every task and waits for their tiles to be stored, when the program closes.
        /// </summary>
        public static void Dispose()
        {
            List<DownloadTask> running;
            lock (SyncRoot)
            {
                running = taskThreads.Keys.ToList();
            }
            foreach (DownloadTask task in running)
            {
                PauseDownload(task);
            }
            foreach (DownloadTask task in running)
            {
                while (GetRunningTask(task))
                {
                    System.Threading.Thread.Sleep(50);
                }
            }
        }

        private static bool GetRunningTask(DownloadTask task)
        {
            lock (SyncRoot)
            {
                return taskThreads.ContainsKey(task);
            }
        }

        private static void Run(DownloadTask task)
        {
            task.DBConnection = AZDBSQLiteHelper.GetConnection(task.dbPath);
            task.LoadCountsFromDB();
            task.ResetWaitingTiles();
            WriteTilesThread writeThread = new WriteTilesThread(task);
            writeThread.LogEvent += Log;
            task.WriteThread = writeThread;
            writeThread.Start();

            List<DownloadTaskThread> threads = new List<DownloadTaskThread>();
            int count = Math.Max(1, task.ThreadCount);
            for (int i = 0; i < count; i++)
            {
                DownloadTaskThread thread = new DownloadTaskThread(task, writeThread);
                thread.DownloadThreadExitEvent += OnThreadExit;
                thread.LogEvent += Log;
                threads.Add(thread);
            }
            taskThreads[task] = threads;
            endRequests.Remove(task);
            task.DisplayStatus = DownloadDisplayStatus.Downloading;
            task.WorkingStatus = DownloadWorkingStatus.Running;
            foreach (DownloadTaskThread thread in threads)
            {
                thread.StartThread();
            }
        }

        private static void EndThreads(DownloadTask task, DownloadDisplayStatus status)
        {
            if (task == null)
            {
                return;
            }
            List<DownloadTaskThread> threads;
            lock (SyncRoot)
            {
                if (!taskThreads.TryGetValue(task, out threads))
                {
                    // A task waiting for a slot is paused or stopped at once.
                    if (task.DisplayStatus == DownloadDisplayStatus.Waiting)
                    {
                        task.DisplayStatus = status;
                        task.SaveResumeInfo();
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    endRequests[task] = status;
                    foreach (DownloadTaskThread thread in threads)
                    {
                        if (status == DownloadDisplayStatus.Paused)
                        {
                            thread.Pause();
                        }
                        else
                        {
                            thread.Stop();
                        }
                    }
                    task.WorkingStatus = status == DownloadDisplayStatus.Paused ? DownloadWorkingStatus.Paused : DownloadWorkingStatus.Stopped;
                }
            }
            task.OnStatusChanged();
        }

        /// <summary>
        /// When the last thread of a task ends: its fetched tiles are stored, its state set from
        /// its counts (or to Paused or Stopped when it was ended so) and saved in its task file,
        /// and DownloadStopedEvent raised.
        /// </summary>
        private static void OnThreadExit(DownloadTaskThread thread)
        {
            DownloadTask task = thread.Task;
            DownloadDisplayStatus requested;
            bool ended;
            lock (SyncRoot)
            {
                List<DownloadTaskThread> threads;
                if (!taskThreads.TryGetValue(task, out threads) || threads.Any(t => t.Running) || !finishing.Add(task))
                {
                    return;
                }
                ended = endRequests.TryGetValue(task, out requested);
            }
            try
            {
                task.WriteThread.Stop();
                lock (task.DBLock)
                {
                    task.DBConnection.Dispose();
                    task.DBConnection = null;
                }
                task.WriteThread = null;
                task.LoadCountsFromDB();
            }
            catch (Exception ex)
            {
                Log(string.Format("{0}:保存下载结果失败 {1}", task.Name, ex.Message), true, 2);
            }
            lock (SyncRoot)
            {
                taskThreads.Remove(task);
                endRequests.Remove(task);
                finishing.Remove(task);
            }
            task.WorkingStatus = DownloadWorkingStatus.Stopped;
            task.TaskFinishedTime = DateTime.Now;
            long waiting = task.TileTotal - task.SuccessCount - task.FailedCount - task.NotExistCount;
            if (ended && waiting > 0)
            {
                task.DisplayStatus = requested;
            }
            else
            {
                task.DisplayStatus = DownloadDisplayStatus.Waiting;
                RectifyDisplayStatus(task);
            }
            try
            {
                task.SaveResumeInfo();
            }
            catch (Exception ex)
            {
                Log(string.Format("{0}:保存任务文件失败 {1}", task.Name, ex.Message), false, 2);
            }
            task.OnStatusChanged();
            task.OnStoped();
        }

        private static int GetMaxDownloadTasks()
        {
            try
            {
                return Math.Max(1, ApplicationConfig.MaxDownloadTasks);
            }
            catch (Exception ex)
            {
                // Without the settings store there is no limit to keep.
                LogHelper.Error(ex);
                return int.MaxValue;
            }
        }

        private static void Log(string message, bool isPrompt = false, int promptType = 0)
        {
            LogDelegate log = DownloadLogEvent;
            if (log != null)
            {
                log(message, isPrompt, promptType);
            }
        }

        #endregion

        #region 任务列表数据库

        private static SQLiteConnection OpenTaskDB()
        {
            SQLiteConnection conn = AZDBSQLiteHelper.GetConnection(TaskDBFile);
            using (SQLiteCommand command = new SQLiteCommand("CREATE TABLE IF NOT EXISTS DownloadTask (ID TEXT PRIMARY KEY, TaskFile TEXT NOT NULL, ThreadCount INTEGER NOT NULL);", conn))
            {
                command.ExecuteNonQuery();
            }
            return conn;
        }

        private static List<string[]> ReadTaskRows()
        {
            List<string[]> rows = new List<string[]>();
            using (SQLiteConnection conn = OpenTaskDB())
            using (SQLiteCommand command = new SQLiteCommand("SELECT ID, TaskFile, ThreadCount FROM DownloadTask ORDER BY rowid;", conn))
            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    rows.Add(new[] { reader.GetString(0), reader.GetString(1), reader.GetInt64(2).ToString() });
                }
            }
            return rows;
        }

        private static void SaveTaskRow(DownloadTask task)
        {
            using (SQLiteConnection conn = OpenTaskDB())
            using (SQLiteCommand command = new SQLiteCommand("INSERT OR REPLACE INTO DownloadTask (ID, TaskFile, ThreadCount) VALUES (@id, @file, @threads);", conn))
            {
                command.Parameters.AddWithValue("@id", task.ID);
                command.Parameters.AddWithValue("@file", Path.GetFullPath(task.TaskFilePath));
                command.Parameters.AddWithValue("@threads", task.ThreadCount);
                command.ExecuteNonQuery();
            }
        }

        private static void DeleteTaskRow(string id)
        {
            using (SQLiteConnection conn = OpenTaskDB())
            using (SQLiteCommand command = new SQLiteCommand("DELETE FROM DownloadTask WHERE ID = @id;", conn))
            {
                command.Parameters.AddWithValue("@id", id);
                command.ExecuteNonQuery();
            }
        }

        private static bool SamePath(string a, string b)
        {
            return !string.IsNullOrEmpty(a) && !string.IsNullOrEmpty(b)
                && string.Equals(Path.GetFullPath(a), Path.GetFullPath(b), StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }
}
