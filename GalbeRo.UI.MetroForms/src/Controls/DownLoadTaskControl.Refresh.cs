/*
 * Drives the periodic refresh of the download task list and the auto-shutdown behaviour. Each
 * timer tick starts at most one queued task when a slot is free. It copies every task's current
 * values into its matching grid rows and redraws the charts and menu state for the selected row.
 * It may power off the machine once downloads finish, and stops the timer after 30 idle ticks.
 * State shared across calls: _waitingTasks, stopTimes, dicBytesPoints and
 * _canPowerOffComputerThen. LogHandler posts prompt UI work to the control's thread through
 * BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalbeRo.Business.Download;
using System.IO;
using GalbeRo.Util;
using DevComponents.DotNetBar;
using GalbeRo.Business.Util;
using System.Collections;
using System.Globalization;
using System.Reflection;
using GalbeRo.UI.MetroForms.Forms;

namespace GalbeRo.UI.MetroForms.Controls
{
    public partial class DownLoadTaskControl : UserControl
    {
        /// <summary>
        /// 显示任务下载数据列表
        /// </summary>
        private void refreshTaskTimer_Tick(object sender, EventArgs e)
        {
            // Any exception inside a tick is logged here instead of escaping the handler, so later
            // ticks still run.
            try
            {
                // Holding the lock on the Rows collection keeps this update from interleaving with
                // other code that locks the same object.
                lock (dataGridViewXTasks.Rows)
                {
                    #region 检查是否有等待下载的任务
                    // Only one waiting task is dequeued per tick, so three queued tasks with free
                    // slots need three ticks to all start.
                    if (DownloadTaskFactory.GetRunningTasksCount() < ApplicationConfig.MaxDownloadTasks
                        && _waitingTasks.Count > 0)
                    {
                        DownloadTaskFactory.StartDownload(_waitingTasks.Dequeue());
                    }
                    #endregion

                    #region 显示任务数据
                    bool mayShutDowm = true;
                    // Null entries in the task list are skipped.
                    foreach (var task in DownloadTaskFactory.Tasks.Where(task => task != null))
                    {
                        // Rows are matched by comparing the taskName cell with task.Name, so every
                        // row carrying that name gets the same refreshed values.
                        foreach (DataGridViewRow row in dataGridViewXTasks.Rows)
                        {
                            if ((string)row.Cells["taskName"].Value != task.Name)
                            {
                                continue;
                            }
                            var rowData = GetRowData(task);
                            row.SetValues(rowData);
                            SetRowFontColor(row);
                        }
                        // The idle flag stays true only if no task is running or waiting; paused,
                        // finished or failed tasks do not clear it.
                        if (task.DisplayStatus == DownloadDisplayStatus.DownloadRunning ||
                            task.DisplayStatus == DownloadDisplayStatus.Waiting)
                        {
                            mayShutDowm = false;
                        }
                    }
                    if (CheckCanPoweroffComputer(mayShutDowm))
                    {
                        // The value 1 is passed unchanged to ExitWindowsEx as its flags.
                        DoExitWin(1);
                    }
                    // The early returns below leave the whole tick, so the idle counter further
                    // down is not advanced when the selected row has no DownloadTask tag.
                    if (dataGridViewXTasks.SelectedRows.Count > 0)
                    {
                        var selRow = dataGridViewXTasks.SelectedRows[0];
                        if (selRow == null)
                        {
                            return;
                        }
                        // UpdateChart is called before the tag check because it does its own null
                        // and type checks on the row.
                        UpdateChart(selRow);

                        var selectedTask = selRow.Tag as DownloadTask;
                        if (selectedTask == null)
                        {
                            return;
                        }
                        SetMenuStatus(selectedTask);
                    }
                    #endregion

                    #region 如果所有任务都暂停了,那30次刷新后,停止刷新任务
                    // stopTimes counts idle ticks; on the 31st it resets to 0 and the timer stops,
                    // so startRefreshTaskListener must be called again for refreshing to resume.
                    if (mayShutDowm)
                    {
                        stopTimes++;
                        if (stopTimes > 30)
                        {
                            stopTimes = 0;
                            stopRefreshTaskListener();
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                var msg = "下载过程中发生错误:" + ex.Message;
                LogUtil.Error(msg, ex);
            }
        }

        /// <summary>
        /// 启动任务定时列表刷新
        /// </summary>
        private void startRefreshTaskListener()
        {
            // If the timer is already running it is left alone, so repeated calls neither restart
            // it nor change its interval.
            if (!refreshTaskTimer.Enabled)
            {
                refreshTaskTimer.Interval = REFRESH_TASK_INTERVAL;
                refreshTaskTimer.Start();
            }
        }

        /// <summary>
        /// 停止任务的定时刷新
        /// </summary>
        private void stopRefreshTaskListener()
        {
            refreshTaskTimer.Stop();
        }

        /// <summary>
        /// 写入下载日志消息
        /// </summary>
        /// <param name="logMessage">日志信息</param>
        /// <param name="isPrompt">是否提示</param>
        /// <param name="promptType">提示方式</param>
        private void LogHandler(string logMessage, bool isPrompt = false, int promptType = 0)
        {
            MethodInvoker methodInvoker = null;
            try
            {
                if (string.IsNullOrEmpty(logMessage))
                {
                    return;
                }
                // The prompt work is wrapped in a delegate because it creates controls and
                // dialogs, which must run on the control's own thread.
                methodInvoker = delegate
                {
                    if (isPrompt)
                    {
                        // Only prompt types 1 and 2 act; any other value, or isPrompt false, makes
                        // the delegate do nothing.
                        switch (promptType)
                        {
                            case 1:
                                var mapCtrl = MapUtil.FindMapControlFromCurForm();
                                mapCtrl.AddBottomNotification(logMessage);
                                break;
                            case 2:
                                // The text before the first ':' is taken as the task name, e.g.
                                // "Task A:done" gives "Task A"; a message without a colon is used
                                // whole.
                                var taskName = logMessage.Split(new char[] { ':' })[0];
                                var task = DownloadTaskFactory.Tasks.FirstOrDefault(t => t != null && t.Name == taskName);
                                // If no task has that name, no balloon is shown.
                                if (task == null)
                                {
                                    break;
                                }
                                AlertBalloon balloon = new AlertBalloon();
                                balloon.AlertAnimation = DevComponents.DotNetBar.eAlertAnimation.BottomToTop;
                                balloon.AlertAnimationDuration = 300;
                                balloon.AutoClose = true;
                                balloon.AutoCloseTimeOut = 60;
                                // The balloon is placed so its bottom-right corner meets the
                                // bottom-right of the working area of the screen showing this
                                // control.
                                var screen = Screen.GetWorkingArea(this);
                                balloon.Location = new Point(screen.Right - balloon.Width,
                                    screen.Bottom - balloon.Height);

                                // Tasks with export parameters get a modal balloon with a toolbar,
                                // and a Yes result opens the export form; other tasks get a
                                // non-modal balloon.
                                if (task.ExportParam != null)
                                {
                                    string newInfo = string.Format("\"{0}\"导出数据完成，开始导出", task.Name);
                                    balloon.Info = newInfo;
                                    balloon.ShowToolBar = true;
                                    if (balloon.ShowDialog() == DialogResult.Yes)
                                    {
                                        OpenExportForm(task);
                                    }
                                }
                                else
                                {
                                    string newInfo = string.Format("\"{0}\"数据下载完成！", task.Name);
                                    balloon.Info = newInfo;
                                    balloon.Show(false);
                                }

                                break;

                        }
                    }
                };
                // Before the window handle exists the message is dropped; BeginInvoke queues the
                // delegate and returns without waiting for it.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(methodInvoker);
                }
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex);
            }
        }

        /// <summary>
        /// 显示指定任务的详细信息
        /// </summary>
        /// <param name="selRow">选中的任务行</param>
        private void UpdateTaskDetail(DataGridViewRow selRow)
        {
            if (selRow != null)
            {
                var selDownloadTask = selRow.Tag as DownloadTask;
                if (selDownloadTask == null)
                {
                    return;
                }
                tbxStorageDir.Text = selDownloadTask.dbPath;
                taskTilesTotalLabel.Text = "图块总数：" + selDownloadTask.TileTotal;
                taskLevelsLabel.Text = "级别：" + ListUtil.ToString(selDownloadTask.Levels, ", ");
                // The size is estimated as TileTotal × 10 passed to FileUtil.GetSizeString, so
                // 5,000 tiles give the string for 50,000.
                taskSizeLabel.Text = "大致大小：" + FileUtil.GetSizeString(selDownloadTask.TileTotal * 10);
                taskCreateTimeLabel.Text = "创建时间：" + selDownloadTask.CreateTime.ToLocalTime();
                taskNameLabel.Text = "任务名：" + selDownloadTask.Name;
                taskIsDownMarkersLabel.Text = "是否同时下载标记物：" + ((selDownloadTask.Markers != null && selDownloadTask.Markers.Count > 0) ?
                    string.Format("是,共{0}个标记物", selDownloadTask.Markers.Count) : "否");
                taskIsSheetLineLabel.Text = "是否显示图幅线" + ((selDownloadTask.SheetLineTiles != null && selDownloadTask.SheetLineTiles.Count > 0) ?
                    string.Format("是,共{0}个图幅线", selDownloadTask.SheetLineTiles.Count) : "否");
                // Max values are derived as Left + WidthLng and Bottom + HeightLat; invariant
                // culture keeps a '.' decimal separator whatever the user's locale.
                tbxMinX.Text = selDownloadTask.ViewBounds.Left.ToString(CultureInfo.InvariantCulture);
                tbxMaxX.Text = (selDownloadTask.ViewBounds.Left + selDownloadTask.ViewBounds.WidthLng).ToString(CultureInfo.InvariantCulture);
                tbxMinY.Text = selDownloadTask.ViewBounds.Bottom.ToString(CultureInfo.InvariantCulture);
                tbxMaxY.Text = (selDownloadTask.ViewBounds.Bottom + selDownloadTask.ViewBounds.HeightLat).ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// 更新图表
        /// </summary>
        /// <param name="selRow">选中的任务行</param>
        private void UpdateChart(DataGridViewRow selRow)
        {
            if (selRow != null)
            {
                var selDownloadTask = selRow.Tag as DownloadTask;
                if (selDownloadTask == null)
                {
                    return;
                }
                runningThreadCountLabel.Text = "Running thread count:" + selDownloadTask.CurrentRunngingThreadCount + ",NumberOfNotWritten:" + selDownloadTask.WriteQueueLength;

                // The first chart gets three points in the order not downloaded, succeeded,
                // failed: total 100 with 60 succeeded and 5 failed gives [35, 60, 5].
                var successPoints = new[] { Convert.ToDouble(selDownloadTask.SuccessCount) }.ToList();
                var failedPoints = new[] { Convert.ToDouble(selDownloadTask.FailedCount) }.ToList();
                var notDownloadPoints = new[] { Convert.ToDouble(selDownloadTask.TileTotal - selDownloadTask.SuccessCount - selDownloadTask.FailedCount) }.ToList();
                microChart1.DataPoints = notDownloadPoints.Concat(successPoints).Concat(failedPoints).ToList();

                microChart1.Update();

                // While the task is not running, the rate chart shows five zero points.
                if (selDownloadTask.WorkingStatus != DownloadWorkingStatus.Running)
                {
                    microChart2.DataPoints = new List<double>()
                    {
                        0,
                        0,
                        0,
                        0,
                        0
                    };
                }
                else
                {
                    #region 计算
                    // Each task name keys a queue holding up to its last five byte readings, taken
                    // on the ticks when that task was selected and running.
                    if (dicBytesPoints == null)
                    {
                        dicBytesPoints = new Dictionary<string, Queue<double>>();
                    }
                    Queue<double> queue;
                    if (!dicBytesPoints.ContainsKey(selDownloadTask.Name))
                    {
                        queue = new Queue<double>();
                        queue.Enqueue(selDownloadTask.DownloadBytesTotal);
                        dicBytesPoints.Add(selDownloadTask.Name, queue);
                    }
                    else
                    {
                        queue = dicBytesPoints[selDownloadTask.Name];
                        queue.Enqueue(selDownloadTask.DownloadBytesTotal);
                        // Adding a sixth reading drops the oldest, so readings [a,b,c,d,e] plus f
                        // become [b,c,d,e,f].
                        if (queue.Count > 5)
                        {
                            queue.Dequeue();
                        }
                    }
                    // The counter is zeroed after each read, so the next reading holds only the
                    // bytes downloaded since this tick's read.
                    selDownloadTask.DownloadBytesTotal = 0;
                    var bytesPoints = new List<double>();
                    // The queue is copied into a new list, so the chart gets its own list rather
                    // than the queue.
                    foreach (var point in queue)
                    {
                        bytesPoints.Add(point);
                    }
                    microChart2.DataPoints = bytesPoints;
                    #endregion
                }
                microChart2.Update();
            }
        }

        /// <summary>
        /// 浏览任务下载地址
        /// </summary>
        private void btnSelectStorageDir_Click(object sender, EventArgs e)
        {
            try
            {
                // The text box holds the selected task's dbPath; an empty value means no task
                // detail has been shown yet.
                var dir = tbxStorageDir.Text;
                if (string.IsNullOrEmpty(tbxStorageDir.Text))
                {
                    PromptUtilX.PromptX(this, "请先选择任务！", 5, eToastPosition.MiddleCenter);
                    return;
                }
                // The path is treated as a file, and Explorer opens the directory that contains
                // it.
                var fileInfo = new FileInfo(dir);
                if (fileInfo.Directory == null)
                {
                    return;
                }
                System.Diagnostics.Process.Start("explorer.exe", fileInfo.Directory.FullName);
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex);
            }
        }
        #region 定时关机
        /// <summary>
        /// 调用系统API实现关机
        /// </summary>
        /// <param name="flg">关机方式标志</param>
        private void DoExitWin(int flg)
        {
            // This enables the shutdown privilege on the current process token, then asks Windows
            // to exit with the given flags.
            IntPtr token = IntPtr.Zero;
            TokPriv1Luid tp = new TokPriv1Luid();
            // 0x28 combines TOKEN_ADJUST_PRIVILEGES (0x20) and TOKEN_QUERY (0x08), the access
            // needed to change the token's privileges.
            OpenProcessToken(GetCurrentProcess(), 0x00000028, ref token);
            tp.Count = 1;
            tp.Luid = 0L;
            // 0x2 is SE_PRIVILEGE_ENABLED, so the one listed privilege is switched on.
            tp.Attr = 0x00000002;
            LookupPrivilegeValue(null, "SeShutdownPrivilege", ref tp.Luid);
            AdjustTokenPrivileges(token, false, ref tp, 0, IntPtr.Zero, IntPtr.Zero);
            ExitWindowsEx(flg, 0);
        }

        /// <summary>
        /// 检查是否允许关机
        /// </summary>
        /// <param name="isAllTaskNotRunning">是否所有任务都没有在执行中</param>
        /// <returns>返回检查结果，true为允许关机，否则不允许</returns>
        private bool CheckCanPoweroffComputer(bool isAllTaskNotRunning)
        {
            // Shutdown is allowed only when the auto-poweroff menu is checked and all tasks are
            // idle now, after a running or waiting task was seen on some earlier call.
            if (!menuAutoPoweroff.Value)
            {
                return false;
            }
            if (isAllTaskNotRunning)
            {
                if (_canPowerOffComputerThen)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            // Seeing any task still active arms the flag; if the option is switched on while
            // nothing is running, the machine is not powered off until a later download finishes.
            _canPowerOffComputerThen = true;
            return false;
        }
        #endregion
    }
}
