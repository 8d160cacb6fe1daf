using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GalbeRo.Business.Download;
using GalbeRo.MapProviders;

namespace GalbeRo.UI.MetroForms.Controls
{
    /// <summary>
    /// 下载任务界面: its state, its constructor and the event the main window listens to.
    /// </summary>
    public partial class DownLoadTaskControl : UserControl
    {
        /// <summary>
        /// 任务列表刷新间隔(毫秒). The speed chart takes one sample a refresh, so each sample is
        /// the bytes of about one second.
        /// </summary>
        private const int REFRESH_TASK_INTERVAL = 1000;

        /// <summary>
        /// Tasks waiting for a free download slot; the refresh timer starts one a tick.
        /// </summary>
        private readonly Queue<DownloadTask> _waitingTasks = new Queue<DownloadTask>();

        /// <summary>
        /// 连续空闲的刷新次数
        /// </summary>
        private int stopTimes;

        /// <summary>
        /// Set once a refresh has seen a task at work, so the power-off waits for work to end.
        /// </summary>
        private bool _canPowerOffComputerThen;

        /// <summary>
        /// The last downloaded-bytes samples of each task, by task name.
        /// </summary>
        private Dictionary<string, Queue<double>> dicBytesPoints;

        /// <summary>
        /// 在地图选项卡中打开地图(预览下载完成的数据)
        /// </summary>
        public event OpenTabMapDelegate OpenTabMapEvent;

        public DownLoadTaskControl()
        {
            InitializeComponent();
            // Previewing a task's data asks the factory to open it as a map; the main window
            // opens it in a map tab through OpenTabMapEvent.
            DownloadTaskFactory.OpenOfflineMapEvent += DownloadTaskFactory_OpenOfflineMapEvent;
        }

        private void DownloadTaskFactory_OpenOfflineMapEvent(GalbeRoProvider mapProvider, string taskName)
        {
            OpenTabMapDelegate open = OpenTabMapEvent;
            if (open != null)
            {
                open(mapProvider, taskName);
            }
        }

        /// <summary>
        /// Removes the handlers this control put on the factory's and the tasks' static events.
        /// </summary>
        private void RemoveDownloadEventHandlers()
        {
            DownloadTaskFactory.OpenOfflineMapEvent -= DownloadTaskFactory_OpenOfflineMapEvent;
            DownloadTaskFactory.AddDownloadTaskEvent -= OnAddDownloadTask;
            DownloadTask.DownloadStatusChangedEvent -= OnDownloadStatusChanged;
            DownloadTask.DownloadStopedEvent -= OnDownloadStopedEvent;
            DownloadTaskFactory.DownloadLogEvent -= LogHandler;
        }

        #region 关机API

        [DllImport("kernel32.dll", ExactSpelling = true)]
        internal static extern IntPtr GetCurrentProcess();

        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern bool OpenProcessToken(IntPtr h, int acc, ref IntPtr phtok);

        [DllImport("advapi32.dll", SetLastError = true)]
        internal static extern bool LookupPrivilegeValue(string host, string name, ref long pluid);

        [DllImport("advapi32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern bool AdjustTokenPrivileges(IntPtr htok, bool disall, ref TokPriv1Luid newst, int len, IntPtr prev, IntPtr relen);

        [DllImport("user32.dll", ExactSpelling = true, SetLastError = true)]
        internal static extern bool ExitWindowsEx(int flg, int rea);

        #endregion

        private sealed partial class FailedTilesPrompt
        {
            public DownLoadTaskControl owner;
            public DownloadTask task;
        }
    }
}
