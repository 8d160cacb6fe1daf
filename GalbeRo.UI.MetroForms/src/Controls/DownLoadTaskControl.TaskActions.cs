/*
 * Backs the download-task grid's per-task actions: it builds each row's cell values, icons and
 * text colour from a task's display status, and sets which context-menu items are enabled for that
 * status. The export and data-rectify windows are found among the application's open forms by
 * name, which stops the same window opening twice and allows at most one export window at a time.
 * Work that shows a dialog or touches menu items is queued onto the control's UI thread with
 * BeginInvoke, and only once the window handle exists. The TSMI click handlers forward to the
 * matching menu handlers so both entry points run the same logic.
 */
using System;
using System.Windows.Forms;
using System.Globalization;
using GalbeRo.Business.Util;
using GalbeRo.UI.MetroForms.Forms;
using GalbeRo.Business.Download;
using GalbeRo.CommonTypes;
using GalbeRo.Business.Export;
using DevComponents.DotNetBar.Controls;
using System.Drawing;
using GalbeRo.UI.MetroForms.Properties;
using MineResources = GalbeRo.UI.MetroForms.Properties.Resources;

namespace GalbeRo.UI.MetroForms.Controls
{
    /// <summary>
    /// 下载任务列表控件
    /// </summary>
    public partial class DownLoadTaskControl : UserControl
    {
        #region 私有方法
        

        /// <summary>
        /// 打开导出窗体
        /// </summary>
        /// <param name="task">下载任务</param>
        private void OpenExportForm(DownloadTask task)
        {
            // The form name is built from the task name, so each task has its own export window
            // name; it is also what the open-forms scans look for.
            string formName = task.Name + FormNameStr.EXPORT_FORM_NAME;

            // If this task's export window is already open, it is brought to the front instead of
            // opening a second one.
            if (ActivateFormWhenOpened(formName))
            {
                return;
            }

            // Any open form whose name contains the export suffix counts, whichever task it
            // belongs to, so a second task's export is refused while one export window is open.
            if (GetExportTaskCount() < 1)
            {
                ExportForm form = new ExportForm();
                form.Name = formName;
                form.Task = task;
                form.Show();
            }
            else
            {
                // Shows a toast in the middle of this control instead of a new window.
                PromptUtilX.PromptX(this, MineResources.PromptMessages_003, 5, DevComponents.DotNetBar.eToastPosition.MiddleCenter);
                return;
            }

        }

        /// <summary>
        /// 当已经打开导出窗体时设置当前导出窗体被激活
        /// </summary>
        private bool ActivateFormWhenOpened(string name)
        {
            // Compares the full form name exactly and activates the first match only; it returns
            // false when no open form has that name.
            bool isActivate = false;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name == name)
                {
                    form.Activate();
                    isActivate = true;
                    break;
                }
            }
            return isActivate;
        }

        /// <summary>
        /// 获取已经打开的导出窗体的个数
        /// </summary>
        private int GetExportTaskCount()
        {
            // Uses a substring match rather than equality, so every per-task export form name
            // (task name plus the suffix) is counted.
            int count = 0;
            foreach (Form form in Application.OpenForms)
            {
                if (form.Name.Contains(FormNameStr.EXPORT_FORM_NAME))
                {
                    count++;
                }
            }
            return count;
        }
        #endregion

        #region 事件
        
        /// <summary>
        /// Each TSMI handler below just forwards to the matching menu handler with the same sender
        /// and args, so both entry points behave the same.
        /// </summary>
        private void TSMIDownloadFailedTiles_Click(object sender, EventArgs e)
        {
            menuDownloadFailedTiles_Click(sender, e);
        }

        /// <summary>
        /// 数据整理点击事件
        /// </summary>
        private void TSMIRectifyDownloadData_Click(object sender, EventArgs e)
        {
            menuRectify_Click(sender, e);
        }

        /// <summary>
        /// 开始点击事件
        /// </summary>
        private void TSMIStart_Click(object sender, EventArgs e)
        {
            menuStart_Click(sender, e);
        }

        /// <summary>
        /// 停止点击事件
        /// </summary>
        private void TSMIStop_Click(object sender, EventArgs e)
        {
            menuStop_Click(sender, e);
        }

        /// <summary>
        /// 删除下载任务
        /// </summary>
        private void TSMIDelete_Click(object sender, EventArgs e)
        {
            menuDelete_Click(sender, e);
        }

        /// <summary>
        /// 打开下载目录
        /// </summary>
        private void TSMIOpenDir_Click(object sender, EventArgs e)
        {
            menuOpenDir_Click(sender, e);
        }

        /// <summary>
        /// 导出点击事件
        /// </summary>
        private void TSMIExport_Click(object sender, EventArgs e)
        {
            menuExport_Click(sender, e);
        }
        #endregion

        /// <summary>
        /// 根据下载任务获取网格行数据对象
        /// </summary>
        /// <param name="task">下载任务</param>
        /// <returns>下载任务显示到网格的行数据对象</returns>
        private object[] GetRowData(DownloadTask task)
        {
            try
            {
                #region 生成DataGridViewRow对象数据
                // Without a map provider the provider name cannot be filled, so no row is produced
                // and the caller gets null.
                if (task.MapProvider == null)
                {
                    return null;
                }

                // Ten values, one per grid column: status icon, export icon, preview icon, name,
                // provider, export type, percent, counts, threads and creation time.
                object[] rowData = new object[10];
                rowData[0] = GetDownloadStatusImage(task);
                rowData[1] = CheckTaskCanExport(task)?MineResources.export:MineResources.export_not;
                rowData[2] = CheckTaskCanPreview(task)?MineResources.preview: MineResources.nopreview;
                rowData[3] = task.Name;
                rowData[4] = task.MapProvider.CnName;
                rowData[5] = task.ExportTypeChineseName;
                // Progress is a whole percentage: the +0.0 forces floating-point division, and the
                // cast drops the fraction, e.g. 250 of 1000 tiles gives 100*250/1000.0 = 25.
                rowData[6] = (int)(100L * task.SuccessCount / (task.TileTotal + 0.0));
                // Shown as success/failed/total, e.g. "250/3/1000".
                rowData[7] = string.Format("{0}/{1}/{2}", task.SuccessCount, task.FailedCount, task.TileTotal);
                rowData[8] = task.ThreadCount;
                // Stored as UTC-agnostic DateTime converted to local time and formatted with the
                // invariant culture, so the text does not change with the user's regional
                // settings.
                rowData[9] = task.CreateTime.ToLocalTime().ToString(CultureInfo.InvariantCulture);
                return rowData;
                #endregion
            }
            catch (Exception ex)
            {
                // Any failure while reading the task is logged and reported as null, the same
                // result as a missing provider.
                string logmes = "创建下载任务网格显示数据时发生异常：" + ex.Message;
                LogUtil.Error(logmes, ex);
                return null;
            }
        }

        /// <summary>
        /// 检测任务是否可以导出
        /// </summary>
        private bool CheckTaskCanExport(DownloadTask task)
        {
            // Only finished tasks (Completed, Failed or Error) can be exported; Downloading,
            // Waiting, Stoped and Pause cannot.
            if (task.DisplayStatus != DownloadDisplayStatus.Completed
                && task.DisplayStatus != DownloadDisplayStatus.Failed
                && task.DisplayStatus != DownloadDisplayStatus.Error)
            {
                return false;
            }

            // A task that already carries export parameters is treated as not exportable again.
            if (task.ExportParam != null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 检测任务是否可以预览
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        private bool CheckTaskCanPreview(DownloadTask task)
        {
            // Preview uses the same finished-state rule as export.
            if (task.DisplayStatus != DownloadDisplayStatus.Completed
                && task.DisplayStatus != DownloadDisplayStatus.Failed
                && task.DisplayStatus != DownloadDisplayStatus.Error)
            {
                return false;
            }

            // Unlike export, having export parameters blocks preview only when the export type is
            // a Google Earth KMZ; other export types and no export parameters still allow preview.
            if (task.ExportParam != null && task.ExportParam.ExportType == ExportType.GEarthKmz)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 根据任务获取网格行
        /// </summary>
        /// <param name="id">下载任务ID</param>
        /// <returns></returns>
        private DataGridViewRow GetRowByTaskID(string id)
        {
            // Locking the row collection keeps callers that take the same lock from scanning while
            // another adds or removes rows.
            lock (dataGridViewXTasks.Rows)
            {
                DataGridViewRow row = null;
                for (int i = 0; i < dataGridViewXTasks.Rows.Count; i++)
                {
                    row = dataGridViewXTasks.Rows[i];
                    // Rows without a DownloadTask in their Tag are skipped, so the first row whose
                    // task ID equals the given ID is returned, or null if none matches.
                    if (row != null && row.Tag != null)
                    {
                        var task = row.Tag as DownloadTask;
                        if (task != null)
                        {
                            if (task.ID.Equals(id))
                            {
                                return row;
                            }
                        }
                    }

                }
                return null;
            }
        }

        /// <summary>
        /// 矫正任务的显示状态
        /// </summary>
        private void RectifyDisplayStatus(DownloadTask task)
        {
            // The factory works out the corrected status; only afterwards is the status checked
            // here.
            DownloadTaskFactory.RectifyDisplayStatus(task);

            //下载中或等待状态的任务启动刷新监听
            if (task.DisplayStatus == DownloadDisplayStatus.Downloading
                || task.DisplayStatus == DownloadDisplayStatus.Waiting)
            {
                // Tasks that are still active need the periodic refresh so their progress keeps
                // updating in the grid.
                startRefreshTaskListener();
            }
        }
        
        /// <summary>
        /// 整理下载任务的数据
        /// </summary>
        private void RectifyData(DownloadTask task)
        {
            try
            {
                // Rectifying is refused for a null task, a task still downloading, or a paused
                // task; the refusals are written through LogHandler.
                if (task == null)
                {
                    return;
                }
                if (task.DisplayStatus == DownloadDisplayStatus.Downloading)
                {
                    LogHandler(string.Format("{0}任务还没下载完成，暂时不能进行数据整理或补漏操作", task.Name), true, 1);
                    return;
                }
                else if (task.DisplayStatus == DownloadDisplayStatus.Pause)
                {
                    LogHandler(string.Format("状态为下载失败的任务不能进行数据整理或补漏操作", task.Name), true, 1);
                    return;
                }
                // The window name is derived from the task name so a second request for the same
                // task re-activates the open window.
                string formName = "正在整理" + task.Name + "的下载数据";
                if (ActivateFormWhenOpened(formName))
                {
                    return;
                }
                var frm = new RectifyDownloadDataForm();
                // The completion handler is attached before Show so the finishing event cannot be
                // missed.
                frm.RectifyDataCompletetedEvent += new RectifyDataCompletedDelegate(form_RectifyDataCompletetedEvent);
                frm.DownloadTask = task;
                frm.Name = formName;
                frm.Show();
                // The refresh listener is started so the grid reflects status changes made while
                // the data is being rectified.
                startRefreshTaskListener();
            }
            catch(Exception ex)
            {
                // Errors opening the window are both written to the log file and passed to
                // LogHandler.
                string logMes = "启动数据整理窗体时产生异常：" + ex.Message; 
                LogUtil.Error(logMes,ex);
                LogHandler(logMes, false, 0);
            }
        }

        /// <summary>
        /// 瓦片下载完成之后是否导出地图
        /// </summary>
        private void WhetherExportMap(DownloadTask task)
        {
            try
            {
                // Built as a delegate because this method may be called off the UI thread; the
                // modal question box must run on the control's own thread.
                MethodInvoker method = delegate
                {
                    if (MessageBox.Show(this, string.Format("下载任务【{0}】已经完成，是否立即进行地图导出作业？", task.Name), "确认提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        // Yes leads to OpenExportForm, so the one-export-window limit still
                        // applies and the user may get the toast instead.
                        OpenExportForm(task);
                    }
                };

                try
                {
                    // Before the handle exists BeginInvoke cannot be used, so the question is
                    // silently skipped in that case.
                    if (this.IsHandleCreated)
                    {
                        // BeginInvoke returns at once; the dialog appears later on the UI thread
                        // and its result is handled there.
                        this.BeginInvoke(method);
                    }
                }
                catch (Exception ex)
                {
                    // Failures while queuing are only logged; the outer catch additionally reports
                    // through LogHandler.
                    LogUtil.Error(ex);
                }
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex);
                LogHandler(ex.Message, false, 0);
            }
        }

        /// <summary>
        /// 瓦片下载完成之后是否下载失败的瓦片
        /// </summary>
        private void WhetherDownloadFailedTiles(DownloadTask task)
        {
            try
            {
                // Same pattern as WhetherExportMap: the question runs on the UI thread when the
                // handle exists.
                MethodInvoker method = delegate
                {
                    if (MessageBox.Show(this, string.Format("下载任务【{0}】已经完成，是否立即下载失败的瓦片？", task.Name), "确认提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.Yes)
                    {
                        // The menu handler is called with null sender and args rather than from a
                        // real click.
                        menuDownloadFailedTiles_Click(null, null);
                    }
                };

                try
                {
                    if (this.IsHandleCreated)
                    {
                        this.BeginInvoke(method);
                    }
                }
                catch (Exception ex)
                {
                    LogUtil.Error(ex);
                }
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex);
                LogHandler(ex.Message, false, 0);
            }
        }

        /// <summary>
        /// 更新任务线程数
        /// </summary>
        private void UpdateThreads(DownloadTask task, DataGridViewRow row)
        {
            // The cell value is unboxed straight to int, so it must hold a boxed int; any other
            // type (or null) makes this cast throw.
            int threads = (int)row.Cells["threadCountNumericUpDownColumn"].Value;
            // The new thread count is written to the database through the factory; the task's
            // in-memory value is not changed here.
            DownloadTaskFactory.UpdateTaskThreadsToDB(task, threads);
        }

        /// <summary>
        /// Produces "count/total  percent" with two spaces, e.g. 250 and 1000 give "250/1000  25".
        /// </summary>
        private string GetProgress(long count,long total)
        {
            return string.Format("{0}/{1}  {2}", count, total, GetProgressNum(count,total));
        }

        private string GetProgressNum(long count, long total)
        {
            // A zero total returns an empty percentage, which also avoids dividing by zero;
            // GetProgress then ends with the two spaces only.
            if (total == 0)
            {
                return "";
            }
            // The percentage keeps any fraction, since formatting the double with "{0}" does not
            // round it, e.g. 1 of 3 gives about 33.33.
            string num = string.Format("{0}",100L*count/(total+0.0));
            if (num.StartsWith("0"))
            {
                num = "0" + num;
            }
            else if(num.StartsWith("100"))
            {
                num = "0" + num;
            }
            return num;
        }
        /// <summary>
        /// 设置任务菜单状态
        /// </summary>
        private void SetMenuStatus(DownloadTask task)
        {
            // Runs on the UI thread; the row lookup only checks that the task is still in the
            // grid, the menu items themselves are shared across rows, so the last call sets their
            // state.
            MethodInvoker method = delegate
            {
                DataGridViewRow row = GetRowByTaskID(task.ID);
                if (row == null)
                {
                    return;
                }

                #region 设置按钮状态
                // Completed: everything except Start and Stop is enabled.
                if (task.DisplayStatus == DownloadDisplayStatus.Completed)
                {
                    TSMIRectifyDownloadData.Enabled = true;
                    TSMIDownloadFailedTiles.Enabled = true;
                    TSMIStart.Enabled = false;
                    TSMIStop.Enabled = false;
                    TSMIDelete.Enabled = true;
                    TSMIOpenDir.Enabled = true;
                    TSMIExport.Enabled = true;
                }
                else if (task.DisplayStatus == DownloadDisplayStatus.Downloading)
                {
                    // Downloading: Stop is the only enabled action.
                    TSMIRectifyDownloadData.Enabled = false;
                    TSMIDownloadFailedTiles.Enabled = false;
                    TSMIStart.Enabled = false;
                    TSMIStop.Enabled = true;
                    TSMIDelete.Enabled = false;
                    TSMIOpenDir.Enabled = false;
                    TSMIExport.Enabled = false;
                }
                else if (task.DisplayStatus == DownloadDisplayStatus.Stoped)
                {
                    // Stoped: every action except Stop is enabled, including Start to resume.
                    TSMIRectifyDownloadData.Enabled = true;
                    TSMIDownloadFailedTiles.Enabled = true;
                    TSMIStart.Enabled = true;
                    TSMIStop.Enabled = false;
                    TSMIDelete.Enabled = true;
                    TSMIOpenDir.Enabled = true;
                    TSMIExport.Enabled = true;
                }
                else if (task.DisplayStatus == DownloadDisplayStatus.Failed)
                {
                    // Failed: rectify, delete and open directory only; downloading failed tiles
                    // and export stay disabled.
                    TSMIRectifyDownloadData.Enabled = true;
                    TSMIDownloadFailedTiles.Enabled = false;
                    TSMIStart.Enabled = false;
                    TSMIStop.Enabled = false;
                    TSMIDelete.Enabled = true;
                    TSMIOpenDir.Enabled = true;
                    TSMIExport.Enabled = false;
                }
                else if (task.DisplayStatus == DownloadDisplayStatus.Waiting)
                {
                    // Waiting: Start, delete and open directory are enabled.
                    TSMIRectifyDownloadData.Enabled = false;
                    TSMIDownloadFailedTiles.Enabled = false;
                    TSMIStart.Enabled = true;
                    TSMIStop.Enabled = false;
                    TSMIDelete.Enabled = true;
                    TSMIOpenDir.Enabled = true;
                    TSMIExport.Enabled = false;
                }
                else if (task.DisplayStatus == DownloadDisplayStatus.Error)
                {
                    // Error: only delete and open directory are enabled.
                    TSMIRectifyDownloadData.Enabled = false;
                    TSMIDownloadFailedTiles.Enabled = false;
                    TSMIStart.Enabled = false;
                    TSMIStop.Enabled = false;
                    TSMIDelete.Enabled = true;
                    TSMIOpenDir.Enabled = true;
                    TSMIExport.Enabled = false;
                }
                else
                {
                    // Any other status, including Pause, disables every item.
                    TSMIRectifyDownloadData.Enabled = false;
                    TSMIDownloadFailedTiles.Enabled = false;
                    TSMIStart.Enabled = false;
                    TSMIStop.Enabled = false;
                    TSMIDelete.Enabled = false;
                    TSMIOpenDir.Enabled = false;
                    TSMIExport.Enabled = false;
                }
                #endregion 设置按钮状态
            };

            try
            {
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(method);
                }
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex);
            }
        }

        /// <summary>
        /// 根据下载显示状态获取显示图表
        /// </summary>
        /// <param name="task"></param>
        /// <returns></returns>
        private Image GetDownloadStatusImage(DownloadTask task)
        {
            // Maps each display status to its status icon; a status not listed here yields null,
            // leaving the cell without an image.
            switch (task.DisplayStatus)
            {
                case DownloadDisplayStatus.Completed:
                    return MineResources.downloadtask_completed;
                case DownloadDisplayStatus.Downloading:
                    return MineResources.downloadtask_downloading;
                case DownloadDisplayStatus.Pause:
                    return MineResources.downloadtask_pause16_16;
                case DownloadDisplayStatus.Stoped:
                    return MineResources.downloadtask_stoped;
                case DownloadDisplayStatus.Failed:
                    return MineResources.downloadtask_failed;
                case DownloadDisplayStatus.Error:
                    return MineResources.downloadtask_exceptional;
                case DownloadDisplayStatus.Waiting:
                    return MineResources.downloadtask_wating;
                default:
                    return null;
            }
        }

        /// <summary>
        /// 设置行的文字的颜色
        /// </summary>
        /// <param name="row"></param>
        private void SetRowFontColor(DataGridViewRow row)
        {
            // Rows with no task in their Tag keep their current colours.
            if (row.Tag == null)
            {
                return;
            }
            var task = row.Tag as DownloadTask;
            if (task == null)
            {
                return;
            }
            // Black is the default; the Failed and Waiting checks below overwrite it, so the
            // result is red for Error, dark orange for Failed, gray for Waiting and black
            // otherwise.
            if (task.DisplayStatus == DownloadDisplayStatus.Error)
            {
                row.DefaultCellStyle.ForeColor = Color.Red;
            }
            else
            {
                row.DefaultCellStyle.ForeColor = Color.Black;
            }

            if (task.DisplayStatus == DownloadDisplayStatus.Failed)
            {
                row.DefaultCellStyle.ForeColor = Color.DarkOrange;
            }

            if (task.DisplayStatus == DownloadDisplayStatus.Waiting)
            {
                row.DefaultCellStyle.ForeColor = Color.Gray;
            }

            //设置选中后字体颜色
            if (task.DisplayStatus == DownloadDisplayStatus.Error)
            {
                row.DefaultCellStyle.SelectionForeColor = Color.Red;
            }
            else
            {
                row.DefaultCellStyle.SelectionForeColor = Color.Black;
            }

            if (task.DisplayStatus == DownloadDisplayStatus.Failed)
            {
                row.DefaultCellStyle.SelectionForeColor = Color.DarkOrange;
            }

            if (task.DisplayStatus == DownloadDisplayStatus.Waiting)
            {
                row.DefaultCellStyle.SelectionForeColor = Color.Gray;
            }
        }

    }
}
