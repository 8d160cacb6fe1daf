/*
 * Shows the download task list in a grid and keeps it in step with the download engine. On load it
 * sets up the two charts, hooks paint handlers on the progress and thread columns, fills one row
 * per task and subscribes to the static events of DownloadTaskFactory and DownloadTask. Each row
 * keeps its DownloadTask in Tag, which the paint, menu and event handlers read back. New tasks
 * reach the grid through BeginInvoke. Exportable tasks are queued in _waitingTasks, and stop
 * events log the outcome and may offer export or a retry of failed tiles.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GalbeRo.Business.Download;
using GalbeRo.Business.Util;
using System.Linq;
using GalbeRo.Business.Export;
using GalbeRo.UI.MetroForms.Forms;
using DevComponents.DotNetBar.Metro;

namespace GalbeRo.UI.MetroForms.Controls
{
    public partial class DownLoadTaskControl : UserControl
    {
        #region 下载事件

        /// <summary>
        /// Rows are filled before the static events are subscribed. A task that arrives through
        /// OnAddDownloadTask while a row for it already exists is skipped there by its ID.
        /// </summary>
        private void DownLoadTask_Load(object sender, EventArgs e)
        {
            try
            {
                // The three slice colours line up by index with the three tooltips set on the next
                // lines.
                microChart1.PieChartStyle.SliceColors[0] = Color.DarkSlateBlue;
                microChart1.PieChartStyle.SliceColors[1] = Color.YellowGreen;
                microChart1.PieChartStyle.SliceColors[2] = Color.Tomato;
                microChart1.DataPointTooltips = new List<string>() { "文件总数", "文件大小", "下载时间" };
                microChart2.DataPointTooltips = new List<string>() { "正在下载", "正在等待", "停止下载", "下载完成", "下载失败" };

                // The columns are looked up by name. The as cast gives null if a column is missing
                // or of another type, so that hook is skipped instead of throwing.
                DataGridViewProgressBarXColumn column = dataGridViewXTasks.Columns["ProgressBar"] as DataGridViewProgressBarXColumn;
                if (column != null)
                {
                    column.BeforeCellPaint += Progress_BeforeCellPaint;
                }
                DataGridViewSliderColumn column2 = dataGridViewXTasks.Columns["Threads"] as DataGridViewSliderColumn;
                if (column2 != null)
                {
                    column2.BeforeCellPaint += Threads_BeforeCellPaint;
                }
                FillData();

                DownloadTaskFactory.AddDownloadTaskEvent += OnAddDownloadTask;
                DownloadTask.DownloadStatusChangedEvent += OnDownloadStatusChanged;
                DownloadTask.DownloadStopedEvent += OnDownloadStopedEvent;
                DownloadTaskFactory.DownloadLogEvent += LogHandler;

                startRefreshTaskListener();
            }
            catch (Exception ex)
            {
                // Any failure during load is logged with the exception and shown as a toast, so it
                // does not escape the Load event.
                string strMsg = "在加载下载任务时发生异常! " + ex.Message;
                LogUtil.Error(strMsg, ex);
                PromptUtilX.ErrorX(this, strMsg, 7, eToastPosition.MiddleCenter);
            }
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void FillData()
        {
            // Clearing first means a repeated call rebuilds the list rather than adding duplicate
            // rows.
            dataGridViewXTasks.Rows.Clear();
            int count = DownloadTaskFactory.Tasks.Count;
            for (int i = 0; i < count; i++)
            {
                DownloadTask task = DownloadTaskFactory.Tasks[i];
                // GetRowData may return null, and such a task gets no row.
                object[] rowData = GetRowData(task);
                if (rowData != null)
                {
                    int rowIndex = dataGridViewXTasks.Rows.Add(rowData);
                    DataGridViewRow row = dataGridViewXTasks.Rows[rowIndex];
                    // The task is kept on the row so handlers can get back to it from a selected
                    // or painted row.
                    row.Tag = task;
                    SetRowFontColor(row);
                }
            }

            int rowCount = dataGridViewXTasks.Rows.Count;
            if (rowCount > 0)
            {
                // The last row is selected, so with three rows index 2 is selected. With no rows
                // nothing is selected, and the menu handlers' SelectedRows[0] then throws inside
                // their try blocks.
                dataGridViewXTasks.Rows[rowCount - 1].Selected = true;
            }
        }

        /// <summary>
        /// 任务进度条，颜色变化
        /// </summary>
        private void Progress_BeforeCellPaint(object sender, BeforeCellPaintEventArgs e)
        {
            DataGridViewProgressBarXColumn progressBar = sender as DataGridViewProgressBarXColumn;

            if (progressBar != null)
            {
                // Out-of-range values show a text and the Error colour, while 0 to 100 show a
                // percentage in the Paused colour. For example, -1 gives "无法评估" and 55 gives
                // "55%".
                int value = progressBar.Value;

                if (value < 0 || value > 100)
                {
                    progressBar.Text = "无法评估";
                    progressBar.ColorTable = eProgressBarItemColor.Normal;
                }
                else
                {
                    progressBar.Text = progressBar.Value + "%";
                    progressBar.ColorTable = eProgressBarItemColor.Paused;
                }

                // This second check overrides the Normal colour set above, so an out-of-range
                // value always ends up in the Error colour.
                if (progressBar.Value < 0 || progressBar.Value > 100)
                {
                    progressBar.ColorTable = eProgressBarItemColor.Error;
                }
            }
        }

        /// <summary>
        /// 线程变化
        /// </summary>
        private void Threads_BeforeCellPaint(object sender, BeforeCellPaintEventArgs e)
        {
            DataGridViewSliderColumn slider = sender as DataGridViewSliderColumn;
            if (slider != null)
            {
                slider.Text = Convert.ToString(slider.Value);
                // A value of 20 or less is drawn green and 21 or more orange-red.
                slider.TextColor = slider.Value <= 20 ? Color.Green : Color.OrangeRed;
                DataGridViewRow row = dataGridViewXTasks.Rows[e.RowIndex];
                var task = row.Tag as DownloadTask;
                if (task != null)
                {
                    // The slider value is written back to the row's task on every paint, so a
                    // changed thread count reaches the task the next time the cell is drawn.
                    task.ThreadCount = slider.Value;
                }
            }
        }


        #endregion

        #region 事件

        /// <summary>
        /// 新增下载任务
        /// </summary>
        /// <param name="task"></param>
        private void OnAddDownloadTask(DownloadTask task)
        {
            // Returning early when a row already has this task ID keeps a task from getting two
            // rows.
            if (GetRowByTaskID(task.ID) != null)
            {
                return;
            }

            object[] rowData = GetRowData(task);
            if (rowData == null)
                return;

            AddTaskMethod(task, rowData);
            startRefreshTaskListener();
        }

        private void AddTaskMethod(DownloadTask task, object[] rowData)
        {
            // The grid is changed inside a delegate so that the change runs on the UI thread. This
            // handler may be raised from the download side.
            MethodInvoker method = delegate()
            {
                int rowIndex = dataGridViewXTasks.Rows.Add(rowData);
                DataGridViewRow row = dataGridViewXTasks.Rows[rowIndex];
                row.Tag = task;
                SetRowFontColor(row);
            };

            try
            {
                // Without a window handle BeginInvoke cannot be used, so no row is added. The task
                // only appears once FillData runs again.
                if (IsHandleCreated)
                {
                    BeginInvoke(method);
                }
            }
            catch (Exception ex)
            {
                // A failure to queue the delegate is only logged and not rethrown to the raising
                // code.
                LogUtil.Error(ex, null);
            }
        }

        /// <summary>
        /// 下载任务的状态发生变化
        /// </summary>
        private void OnDownloadStatusChanged(DownloadTask task)
        {
            RectifyDisplayStatus(task);
            SetMenuStatus(task);

            // Only tasks whose display status is 可以导出 are queued. The Contains check stops a task
            // from being queued twice while it is still waiting.
            if (task.DisplayStatus == DownloadDisplayStatus.可以导出)
            {
                if (!_waitingTasks.Contains(task))
                {
                    _waitingTasks.Enqueue(task);
                }
            }
        }

        private void OnDownloadStopedEvent(DownloadTask task)
        {
            // The display status is corrected first, so the switch below reads the status that
            // follows the stop.
            RectifyDisplayStatus(task);

            #region 下载日志记录

            switch (task.DisplayStatus)
            {
                case DownloadDisplayStatus.下载完成:
                    LogHandler(String.Format("『{0}』下载完成,￣ω￣ゞ共成功下载瓦片：{1}张", task.Name, task.SuccessCount), true);
                    // A completed task with no export settings leads to the export question, and
                    // the method returns there.
                    if (task.ExportParam == null)
                    {
                        WhetherExportMap(task);
                        return;
                    }
                    break;
                case DownloadDisplayStatus.下载中:
                    LogHandler(String.Format("『{0}』已停止下载。", task.Name), true);
                    break;
                case DownloadDisplayStatus.包含缺失瓦片:
                    // Missing tiles take precedence. When NotExistCount is above zero, the
                    // failed-tile branch below is not reached.
                    if (task.NotExistCount > 0)
                    {
                        LogHandler(String.Format("『{0}』下载任务中，共成功下载瓦片：{1}张，瓦片缺失：{2}张。{3}{3}", task.Name, task.SuccessCount, task.NotExistCount, Environment.NewLine), true, 1);
                        if (task.ExportParam == null)
                        {
                            WhetherExportMap(task);
                            return;
                        }
                        break;
                    }
                    // The failed-tile count is logged only when automatic download is off.
                    if (!menuAutoDownload.Value)
                    {
                        LogHandler(String.Format("『{0}』下载任务中，下载失败瓦片：{1}张。 ", task.Name, task.FailedCount), true, 1);
                    }
                    // If failed tiles remain, the user is asked whether to download them again,
                    // and the method returns.
                    if (task.HasFailedTileToDownload())
                    {
                        WhetherDownloadFailedTiles(task);
                        return;
                    }
                    break;
                case DownloadDisplayStatus.包含失败瓦片:
                    LogHandler(String.Format("『{0}』下载失败。", task.Name), true, 2);
                    break;
            }

            #endregion
        }

        /// <summary>
        /// 改正数据事件
        /// </summary>
        /// <param name="task"></param>
        private void form_RectifyDataCompletetedEvent(DownloadTask task)
        {
            // The status is corrected before it is read, and failedCount is taken from the task
            // after that correction.
            RectifyDisplayStatus(task);
            long failedCount = task.FailedCount;
            DownloadDisplayStatus status = task.DisplayStatus;

            switch (status)
            {
                case DownloadDisplayStatus.下载完成:
                    LogHandler(String.Format("『{0}』已经下载完成，数据列表改正完成！", task.Name), true);
                    break;
                case DownloadDisplayStatus.包含缺失瓦片:
                    LogHandler(String.Format("『{0}』中包含『{1}』张缺失瓦片，系统将自动再次下载这部分瓦片。", task.Name, failedCount), true);
                    // Both the missing-tile and the failed-tile cases hand the task back to
                    // DownloadTaskFactory.DownloadFailedTiles for another attempt.
                    DownloadTaskFactory.DownloadFailedTiles(task);
                    break;
                case DownloadDisplayStatus.包含失败瓦片:
                    LogHandler(String.Format("『{0}』中包含『{1}』张失败瓦片，系统将自动再次下载这部分失败瓦片，("+ "╯" + "□" + "）" + "╯" + "︵" + " ┻━┻。", task.Name, failedCount), true, 2);
                    DownloadTaskFactory.DownloadFailedTiles(task);
                    break;
                case DownloadDisplayStatus.等待下载:
                    LogHandler(String.Format("『{0}』已经就绪，可以开始下载了，下载会自动开始，直接单击『继续下载』即可( ￣_,￣ )。", task.Name), true);
                    // A task that is waiting is started at once. A paused task is left as it is.
                    DownloadTaskFactory.StartDownload(task);
                    break;
                case DownloadDisplayStatus.暂停中:
                    break;
            }
        }

        #endregion

        #region 菜单事件

        //启动
        private void menuStart_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected row is acted on. The while loop ends with break, so its
                // body runs exactly once.
                DataGridViewRow row = dataGridViewXTasks.SelectedRows[0];
                while (true)
                {
                    DownloadTask task = row.Tag as DownloadTask;
                    // The row's thread setting is applied to the task before the download is
                    // started.
                    UpdateThreads(task, row);
                    DownloadTaskFactory.StartDownload(task);
                    startRefreshTaskListener();
                    break;
                }
            }
            catch (Exception ex)
            {
                string strText = "启动任务时发生异常！ " + ex.Message;
                LogUtil.Error(strText, ex);
                LogHandler(strText, false);
            }
        }

        //暂停
        private void menuPause_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = dataGridViewXTasks.SelectedRows[0];
                while (true)
                {
                    DownloadTask task = row.Tag as DownloadTask;
                    DownloadTaskFactory.PauseDownload(task);
                    break;
                }
            }
            catch (Exception ex)
            {
                string strText = "暂停任务时发生异常！ " + ex.Message;
                LogUtil.Error(strText, ex);
                LogHandler(strText, false);
            }
        }

        //停止
        private void menuStop_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = dataGridViewXTasks.SelectedRows[0];
                var task = row.Tag as DownloadTask;
                if (task == null)
                {
                    return;
                }
                // A finished task cannot be stopped, so the user is told instead.
                if (task.DisplayStatus == DownloadDisplayStatus.下载完成)
                {
                    PromptUtilX.PromptX(this, "该下载任务已经完成了，无法再停止任务的下载。", 5, eToastPosition.MiddleCenter);
                    return;
                }
                // A paused task is started before StopDownload is called, so the stop is always
                // issued on a task that has been started.
                if (task.DisplayStatus == DownloadDisplayStatus.暂停中)
                {
                    DownloadTaskFactory.StartDownload(task);
                }
                DownloadTaskFactory.StopDownload(task);
            }
            catch (Exception ex)
            {
                string strText = "暂停任务时发生异常！ " + ex.Message;
                LogUtil.Error(strText, ex);
                LogHandler(strText, false);
            }
        }
        #endregion
    }
}
