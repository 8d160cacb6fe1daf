/*
 * Handles the context menu and grid events for a list of download tasks, and defines TRACE for
 * this file so calls marked Conditional("TRACE") compiled here are kept. Each handler takes the
 * DownloadTask stored in a grid row's Tag and checks its DisplayStatus. It then passes the work to
 * DownloadTaskFactory (delete, start, pause, retry failed tiles, import) or to this control's
 * helpers (RectifyData, OpenExportForm, SetMenuStatus, UpdateThreads). Whenever a download is
 * started or retried, startRefreshTaskListener is called afterwards so the grid keeps tracking
 * progress. Handlers wrapped in try/catch write the exception to LogUtil, and some of them also
 * show it through LogHandler.
 */
#define TRACE

namespace GalbeRo.UI.MetroForms.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using GalbeRo.Business.Download;
    using GalbeRo.Business.Export;
    using GalbeRo.MapProviders;
    using System.IO;
    using System.Diagnostics;
    using GalbeRo.Business.Util;
    using GalbeRo.UI.MetroForms.Forms;
    using DevComponents.DotNetBar;

    using DataGridViewCell = System.Windows.Forms.DataGridViewCell;

    /// <summary>
    /// 下载任务界面
    /// </summary>
    public partial class DownLoadTaskControl : UserControl
    {
        /// <summary>
        /// 删除菜单选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuDelete_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the first selected row is acted on; with nothing selected the user gets a
                // toast and nothing is deleted.
                if (dataGridViewXTasks.SelectedRows.Count <= 0)
                {
                    PromptUtilX.PromptX(this, "请选中一个下载任务!", 5, eToastPosition.MiddleCenter);
                    return;
                }
                DataGridViewRow selectedRow = dataGridViewXTasks.SelectedRows[0];
                // A row whose Tag is not a DownloadTask is ignored without any message.
                DownloadTask task = selectedRow.Tag as DownloadTask;
                if (task == null)
                {
                    return;
                }
                // The dialog confirms the deletion and also supplies DeleteDownloadFile, which is
                // passed on to Remove.
                DeleteDownloadTaskMsgBox msgBox = new DeleteDownloadTaskMsgBox
                {
                    Text = string.Format("删除[{0}]", task.Name)
                };
                if (msgBox.ShowDialog() == DialogResult.Yes)
                {
                    // The && short-circuits, so Remove is only attempted when the task is not
                    // Running and no thread instances exist for it. If Remove then returns false,
                    // the row stays and the same warning as for a running task is shown.
                    if ((task.DisplayStatus != DownloadDisplayStatus.Running) && (DownloadTaskFactory.GetTaskThreadInstancesCount(task) == 0) && DownloadTaskFactory.Remove(task, msgBox.DeleteDownloadFile))
                    {
                        // The row is removed while holding a lock on the Rows collection, so other
                        // code that locks that same object cannot run at the same moment.
                        lock (dataGridViewXTasks.Rows)
                        {
                            dataGridViewXTasks.Rows.Remove(selectedRow);
                            dataGridViewXTasks.Refresh();
                        }
                    }
                    else
                    {

                        PromptUtilX.WarnX(this, string.Format("[{0}]正在下载或删除！", task.Name), 5, eToastPosition.MiddleCenter);

                    }
                }
            }
            catch (Exception ex)
            {

                // The message is written to the log file with its exception, and also passed to
                // LogHandler for display.
                string error = "删除下载任务失败：" + ex.Message;

                LogUtil.Error(error, ex);

                this.LogHandler(error, false, 0);
            }
        }

        /// <summary>
        /// Retries the failed tiles of the first selected task. UpdateThreads runs first so that
        /// the row's thread settings are applied before DownloadFailedTiles starts work; the
        /// refresh listener is then started to follow progress.
        /// </summary>
        private void menuDownloadFailedTiles_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewXTasks.SelectedRows.Count > 0)
                {
                    DataGridViewRow selectedRow = dataGridViewXTasks.SelectedRows[0];
                    DownloadTask task = selectedRow.Tag as DownloadTask;
                    if (task == null)
                    {
                        return;
                    }
                    this.UpdateThreads(task, selectedRow);
                    DownloadTaskFactory.DownloadFailedTiles(task);
                    this.startRefreshTaskListener();
                    // Returning here skips the "select a task" prompt below, which is reached only
                    // when no row is selected.
                    return;
                }
                PromptUtilX.PromptX(this, "请选中一个下载任务!", 5, eToastPosition.MiddleCenter);
            }
            catch (Exception ex)
            {

                string error = "多线程下载失败瓦片失败：" + ex.Message;

                LogUtil.Error(error, ex);

                this.LogHandler(error, false, 0);
            }
        }

        private void menuRectify_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewXTasks.SelectedRows.Count > 0)
                {
                    DataGridViewRow selectedRow = dataGridViewXTasks.SelectedRows[0];
                    DownloadTask task = selectedRow.Tag as DownloadTask;
                    this.RectifyData(task);
                }
                else
                {
                    PromptUtilX.PromptX(this, "请选中一个下载任务!", 5, eToastPosition.MiddleCenter);
                }
            }
            catch (Exception ex)
            {

                string error = "数据整理失败：" + ex.Message;

                LogUtil.Error(error, ex);

                this.LogHandler(error, false, 0);
            }
        }

        private void menuExport_Click(object sender, EventArgs e)
        {
            // No try/catch here, so an exception thrown by Export or by the dialogs it opens
            // leaves this handler.
            if (dataGridViewXTasks.SelectedRows.Count > 0)
            {
                DataGridViewRow selectedRow = dataGridViewXTasks.SelectedRows[0];
                DownloadTask task = selectedRow.Tag as DownloadTask;
                this.Export(task);
            }
            else
            {
                PromptUtilX.WarnX(this, "请选中一个下载任务!", 5, eToastPosition.MiddleCenter);
            }
        }

        /// <summary>
        /// Chooses between rectifying the data and opening the export form, based on DisplayStatus;
        /// a null task does nothing. Answering Yes runs RectifyData and returns without opening the
        /// export form, so the user has to export again afterwards. Only HasFinished goes straight
        /// to the form without asking.
        /// </summary>
        private void Export(DownloadTask task)
        {
            if (task != null)
            {
                #region 魔鬼修正

                if (task.DisplayStatus == DownloadDisplayStatus.HasFinishedUnRectified)
                {
                    if (PromptUtil.Warn("魔鬼修正: [" + task.Name + "]下载已经完成,是否进行修正(建议修正)！", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.RectifyData(task);
                        return;
                    }
                    else
                    {
                        this.OpenExportForm(task);
                        return;
                    }
                }
                else if (task.DisplayStatus == DownloadDisplayStatus.HasFinished)
                {
                    this.OpenExportForm(task);
                    return;
                }
                else
                {
                    // Every status other than the two finished ones lands here, including Running
                    // and Pause. The prompt quotes MapLevelInfo.LackPiccount as the number of
                    // faulty tiles.
                    if (PromptUtil.Warn("魔鬼修正: [" + task.Name + "]有[" + task.MapLevelInfo.LackPiccount + "]张瓦片错误(建议修正)！", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.RectifyData(task);
                        return;
                    }
                    else
                    {
                        this.OpenExportForm(task);
                        return;
                    }
                }

                #endregion
            }
        }

        /// <summary>
        /// Imports one or more task files chosen by the user. A file counts as a success only when
        /// it loads, its task has a MapProvider, and Add accepts it. Example: with three files,
        /// where one fails to load and one has a null MapProvider, the summary reports 1 loaded and
        /// 2 failed.
        /// </summary>
        private void menuImport_Click(object sender, EventArgs e)
        {
            //打开地图配置文件
            OpenFileDialog dlg = new OpenFileDialog();

            dlg.Title = "选择地图下载任务文件";

            dlg.Multiselect = true;

            dlg.Filter = "地图下载任务文件(*.tiles.azd.xml)|*.tiles.azd.xml";

            try
            {
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    #region 格式化下载任务

                    int successCount = 0, failedCount = 0;

                    // Each file has its own try/catch, so one bad file is counted as a failure and
                    // logged while the rest are still processed.
                    foreach (string path1 in dlg.FileNames)
                    {
                        try
                        {

                            DownloadTask task;

                            #region 从文件加载任务

                            if (!DownloadTaskFactory.GetTaskFromFileAndInsertToDB(path1, out task))
                            {
                                failedCount++;
                                continue;
                            }

                            #endregion

                            #region 自动添加下载任务

                            // A task without a MapProvider is counted as failed and is not passed
                            // to Add.
                            if (task.MapProvider != null)
                            {
                                if (DownloadTaskFactory.Add(task, false))
                                {
                                    #region 魔鬼修正

                                    // The display status is corrected before SetMenuStatus so that
                                    // the menu items match the corrected status.
                                    this.RectifyDisplayStatus(task);


                                    #endregion

                                    #region 设置菜单状态

                                    this.SetMenuStatus(task);
                                    #endregion
                                    successCount++;
                                }
                                else
                                {
                                    failedCount++;
                                }
                            }
                            else
                            {
                                failedCount++;
                            }

                            #endregion

                        }
                        catch (Exception ex)
                        {

                            failedCount++;

                            string error = "加载任务失败[" + ex.Message + "]!";

                            LogUtil.Error(error, ex);

                            this.LogHandler(error, false, 0);

                            continue;
                        }


                    }

                    // A single summary toast is shown after all files are processed, whatever the
                    // mix of results.
                    PromptUtilX.PromptX(this, string.Format("共成功加载[{0}]个任务,[{1}]个失败!", successCount, failedCount), 5, eToastPosition.MiddleCenter);

                    #endregion
                }
            }
            catch (Exception ex)
            {
                string error = "加载任务失败：" + ex.Message;

                LogUtil.Error(error, ex);

                this.LogHandler(error, false, 0);
            }


        }

        /// <summary>
        /// Opens Explorer on the folder holding the task's output. That folder is the parent
        /// directory of Exporter.DstRootPath when ExportParam is set, otherwise of dbPath. Because
        /// FileInfo.Directory is the parent, a DstRootPath of C:\out\data opens C:\out.
        /// </summary>
        private void menuOpenDir_Click(object sender, EventArgs e)
        {
            if (dataGridViewXTasks.SelectedRows.Count > 0)
            {
                DataGridViewRow selectedRow = dataGridViewXTasks.SelectedRows[0];
                DownloadTask task = selectedRow.Tag as DownloadTask;
                if (task != null)
                {
                    FileInfo fileInfo;

                    #region 获取父目录

                    if (task.ExportParam != null)
                    {
                        fileInfo = new FileInfo(task.Exporter.DstRootPath);
                    }
                    else
                    {
                        fileInfo = new FileInfo(task.dbPath);
                    }

                    #endregion

                    #region 打开文件目录

                    // Directory is null for a root path, in which case nothing is opened.
                    if (fileInfo.Directory != null)
                    {
                        Process.Start("explorer.exe", fileInfo.Directory.FullName);
                    }

                    #endregion
                }
            }
            else
            {
                PromptUtilX.PromptX(this, "请选中一个下载任务!", 5, eToastPosition.MiddleCenter);
            }
        }

        #region 双击打开文件相关操作

        /// <summary>
        /// Double-clicking a task row toggles its download. Running pauses it; NotStarted and Pause
        /// first apply the row's thread settings and then start it. Other statuses change nothing.
        /// The header row (RowIndex -1) and double-clicks in column index 9 are ignored.
        /// </summary>
        private void dataGridViewXTasks_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (e.RowIndex < 0)
                {
                    return;
                }
                else
                {
                    if (e.ColumnIndex != 9)    //开始下载/停止下载
                    {
                        DataGridViewRow selectedRow = dataGridViewXTasks.Rows[e.RowIndex];
                        DownloadTask task = selectedRow.Tag as DownloadTask;
                        if (task != null)
                        {
                            if (task.DisplayStatus == DownloadDisplayStatus.Running)
                            {
                                //停止下载
                                DownloadTaskFactory.PauseDownload(task);
                            }
                            else if (task.DisplayStatus == DownloadDisplayStatus.NotStarted)
                            {
                                this.UpdateThreads(task, selectedRow);
                                //开始下载
                                DownloadTaskFactory.StartDownload(task);
                            }
                            else if (task.DisplayStatus == DownloadDisplayStatus.Pause)
                            {
                                this.UpdateThreads(task, selectedRow);
                                //开始下载
                                DownloadTaskFactory.StartDownload(task);
                            }
                            // The refresh listener is started after every double-click on a task
                            // row, even when the status matched none of the branches.
                            this.startRefreshTaskListener();
                        }
                        return;
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors here are only written to LogUtil; the user is shown nothing.
                LogUtil.Error(ex);
            }

        }

        #endregion

        #region 右左菜单

        /// <summary>
        /// A right-click selects the row under the cursor before the menu opens, so SelectedRows[0]
        /// is that row when SetMenuStatus runs. MousePosition is in screen coordinates, which is
        /// what ContextMenuStrip.Show(int, int) expects.
        /// </summary>
        private void dataGridViewXTasks_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Right)
                {
                    //激活菜单
                    if (e.RowIndex >= 0)
                    {
                        dataGridViewXTasks.Rows[e.RowIndex].Selected = true;

                        contextMenuStrip1.Show(MousePosition.X, MousePosition.Y);

                        DataGridViewRow row = dataGridViewXTasks.SelectedRows[0];
                        if (row != null)
                        {
                            DownloadTask task = row.Tag as DownloadTask;

                            if (task != null)
                            {
                                SetMenuStatus(task);
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                string error = "准备菜单数据失败：" + ex.Message;

                LogUtil.Error(error, ex);

                this.LogHandler(error, false, 0);

            }

        }

        #endregion

        #region 数据

        /// <summary>
        /// A single click acts on the first selected row, not on e.RowIndex. Column 1 exports,
        /// column 2 opens the data, and column 9 only shows a hint. If nothing is selected,
        /// indexing SelectedRows[0] throws and control goes to the catch below, which shows
        /// ex.Message.
        /// </summary>
        private void dataGridViewXTasks_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewRow selectedRow = dataGridViewXTasks.SelectedRows[0];
                DownloadTask task = selectedRow.Tag as DownloadTask;

                this.SetMenuStatus(task);

                if (e.ColumnIndex == 1)
                {
                    #region 导出数据

                    // When CheckTaskCanExport refuses, a task with no ExportParam is told to
                    // export first; every other case, including a null task, is told to stop the
                    // download first.
                    if (this.CheckTaskCanExport(task))
                    {
                        this.Export(task);
                    }
                    else if (task != null && task.ExportParam == null)
                    {
                        //下载集

                        this.LogHandler(@"还未导出数据，请先导出!", true, 1);
                    }
                    else
                    {
                        this.LogHandler(@"请先停止下载再导出数据!", true, 1);
                    }

                    #endregion
                }
                else if (e.ColumnIndex == 2)
                {
                    //打开数据列单元格

                    #region 打开数据

                    if (task == null || task.DisplayStatus == DownloadDisplayStatus.Running)
                    {
                        // A null task and a running task both get the same message, and nothing is
                        // opened.
                        this.LogHandler("下载任务为空!", true, 1);

                        return;
                    }

                    #region 获取任务

                    // With no ExportParam, the downloaded database at dbPath is opened in the
                    // offline map through an AZDBMapProvider initialized on that file. Otherwise
                    // the exporter's own output is browsed.
                    if (task.ExportParam == null)
                    {
                        //下载集
                        AZDBMapProviderSetting setting = new AZDBMapProviderSetting { AZDBFile = task.dbPath };

                        AZDBMapProvider provider = new AZDBMapProvider();

                        provider.Initialize(setting);

                        DownloadTaskFactory.OpenOfflineMap(provider, task.Name);
                    }
                    else
                    {
                        //浏览导出的离线数据

                        //检查导出任务是否可以执行
                        if (task.ExportParam.ExportType == ExportType.None)
                        {
                            //日志
                            this.LogHandler(@"请选择合适的数据导出方式!", true, 1);
                            return;
                        }
                        else
                        {
                            string error;

                            // BrowseOffline returns a path and passes any problem text out through
                            // error.
                            string url = task.Exporter.BrowseOffline(out error);

                            // An existing file is opened with its default shell handler. An
                            // existing directory opens nothing here. A path that is neither gives
                            // the "failed to parse dataset" message.
                            if (File.Exists(url))
                            {
                                Process.Start(new FileInfo(url).FullName);
                            }
                            else if (!Directory.Exists(url))
                            {
                                this.LogHandler(string.Format(@"解析数据集[{0}]失败,请检查数据集文件是否存在!", task.Name), true, 0);
                            }

                            // The error text is reported independently of the checks above, so it
                            // can appear alongside the failure message.
                            if (!string.IsNullOrEmpty(error))
                            {
                                this.LogHandler(error, true, 2);
                            }
                        }

                    }

                    #endregion
                    #endregion

                }
                else if (e.ColumnIndex == 9)
                {
                    // A single click in column 9 only shows a hint; double-clicks there are
                    // ignored by the double-click handler.
                    this.LogHandler(@"请双击任务进行操作!", true, 1);
                }
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex);

                this.LogHandler(ex.Message, true, 2);
            }
        }
        #endregion

        /// <summary>
        /// Refreshes the detail view and the chart from the first selected row. An empty selection
        /// leaves both unchanged, and errors are only logged.
        /// </summary>
        private void dataGridViewXTasks_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridViewXTasks.SelectedRows.Count > 0)
                {
                    DataGridViewRow selectedRow = dataGridViewXTasks.SelectedRows[0];

                    this.UpdateTaskDetail(selectedRow);

                    this.UpdateChart(selectedRow);
                }
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex);
            }
        }

    }

}
