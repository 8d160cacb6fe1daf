/*
 * Turns the export panel's control values into an export parameter object, starts an export task
 * with it and reflects the task's log and progress back onto the panel. BuildExportParam validates
 * input in a fixed order and stops at the first problem: it logs a warning, marks the offending
 * control red and returns null, which the export button handler treats as "do nothing". Once a
 * parameter object is built, the handler switches the panel into its running state and wires the
 * task's end, log and progress events before starting it. Log and progress callbacks may arrive
 * off the UI thread, so both marshal their work through BeginInvoke.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Drawing;
using DevComponents.DotNetBar.Controls;
using GalbeRo.UI.MetroForms.Forms;

namespace GalbeRo.UI.MetroForms.Controls.Export
{
    public partial class ExportMap : UserControl
    {
        #region 导出
        /// <summary>
        /// 构建导出参数
        /// </summary>
        /// <returns></returns>
        public GalbeRo.Business.Export.ExportParam BuildExportParam()
        {
            #region 构造导出参数对象
            // Fields not set below keep whatever defaults the parameter type gives them, for
            // example the rectify position when no known combo item is selected.
            GalbeRo.Business.Export.ExportParam mapExportParam = new GalbeRo.Business.Export.ExportParam();

            #region 验证信息是否合法

            // On an unregistered licence this only logs a warning and carries on building the
            // parameters; it does not return null.
            if (SN.FastGetRegisterType() == LicenseType.Free)
            {
                this.LogHandler(@"抱歉，未注册的软件版本约束了导出分辨率的大小，请注册软件以便正常使用！", true, 1);
            }
            #endregion

            // Levels, path, projection, splitting, colour, marker, thread and offline options are
            // read only when the display style is zero; otherwise those fields keep their defaults
            // and only the rectify, type, format, compression and file options below are filled
            // in.
            if ((int)this._dispStyle == 0)
            {
                #region 校验
                mapExportParam.Levels = this.GetLevels();

                // Each check follows the same pattern: on failure it logs with prompt type 1,
                // highlights the control red and returns null; on success it clears that control's
                // highlight so a red mark left by an earlier failed attempt goes away.
                if (mapExportParam.Levels.Count <= 0)
                {
                    this.LogHandler(@"请先选择要导出的级数", true, 1);
                    highlighter.SetHighlightColor(this.groupPanelLevels, DevComponents.DotNetBar.Validator.eHighlightColor.Red);
                    return null;
                }
                else
                {
                    highlighter.SetHighlightColor(this.groupPanelLevels, DevComponents.DotNetBar.Validator.eHighlightColor.None);
                }

                mapExportParam.DstPath = this.textBoxsavepath.Text;//保存路径
                // Trim makes a path of only spaces count as empty.
                if (mapExportParam.DstPath.Trim().Equals(""))
                {
                    this.LogHandler(@"请先选择影像文件输出位置", true, 1);
                    highlighter.SetHighlightColor(this.textBoxsavepath, DevComponents.DotNetBar.Validator.eHighlightColor.Red);
                    return null;
                }
                else
                {
                    highlighter.SetHighlightColor(this.textBoxsavepath, DevComponents.DotNetBar.Validator.eHighlightColor.None);
                }
                #endregion

                #region 投影转换
                // The target projection is only required when the checkbox is both enabled and
                // checked; a disabled but checked box is ignored.
                if (this.projTransformCheckBox.Enabled && projTransformCheckBox.Checked)
                {
                    if (string.IsNullOrEmpty(_dstProj))
                    {
                        this.LogHandler(@"目标投影坐标系丢失", true, 1);
                        highlighter.SetHighlightColor(this.outProjButton, DevComponents.DotNetBar.Validator.eHighlightColor.Red);
                        return null;
                    }
                    else
                    {
                        mapExportParam.DstProjWkt = _dstProj;
                    }

                    #region 重采样方式

                    // The combo index maps in order 0 nearest, 1 bilinear, 2 cubic, 3 cubic
                    // spline; no selection (index -1) or any other index falls back to nearest
                    // neighbour.
                    switch (((ComboBox)this.resampleComboBoxEx).SelectedIndex)
                    {
                        case 0:
                            mapExportParam.ProjResample = GalbeRo.Business.GridTool.ResampleFormat.GRA_NearestNeighbour;
                            break;
                        case 1:
                            mapExportParam.ProjResample = GalbeRo.Business.GridTool.ResampleFormat.GRA_Bilinear;
                            break;
                        case 2:
                            mapExportParam.ProjResample = GalbeRo.Business.GridTool.ResampleFormat.GRA_Cubic;
                            break;
                        case 3:
                            mapExportParam.ProjResample = GalbeRo.Business.GridTool.ResampleFormat.GRA_CubicSpline;
                            break;
                        default:
                            mapExportParam.ProjResample = GalbeRo.Business.GridTool.ResampleFormat.GRA_NearestNeighbour;
                            break;
                    }
                    #endregion
                }

                // Runs whether or not projection was requested, so turning the option off also
                // clears a red mark from an earlier failed check.
                highlighter.SetHighlightColor(this.outProjButton, DevComponents.DotNetBar.Validator.eHighlightColor.None);
                #endregion

                if (this.splitCheckBox.Enabled && this.splitCheckBox.Visible)//分割影像数据
                {
                    mapExportParam.IsSplit = this.splitCheckBox.Checked;
                    if (splitCheckBox.Checked)
                    {
                        // The parse result is ignored: text such as "abc" leaves SplitStartCount
                        // at 0, because TryParse sets its out value to 0 on failure.
                        int.TryParse(this.splitStartCountTextBox.Text, out mapExportParam.SplitStartCount);//分割影像数据
                    }
                }
                else
                {
                    mapExportParam.IsSplit = false;
                }

                // Only the exact display value "灰色自黑到白" gives the TIFF-style MINISBLACK
                // interpretation; any other selected value gives MINISWHITE.
                mapExportParam.PhotoMetric = this.photoMetricComboBoxEx.SelectedValue.ToString() == "灰色自黑到白" ? "MINISBLACK" : "MINISWHITE";

                #region 背景透明
                if (this.isTransparentCheckBox.Visible && this.isTransparentCheckBox.Enabled)
                {
                    mapExportParam.IsBackgroundTranparent = this.isTransparentCheckBox.Checked;
                }
                else
                {
                    mapExportParam.IsBackgroundTranparent = false;
                }

                // Color.Empty marks "no no-data colour" whenever the picker is hidden or disabled.
                if (this.colorPickerButton_BlackColor.Visible && this.colorPickerButton_BlackColor.Enabled)
                {
                    mapExportParam.NoDataColor = this.colorPickerButton_BlackColor.SelectedColor;
                }
                else
                {
                    mapExportParam.NoDataColor = Color.Empty;
                }
                #endregion

                // When the marker panel is disabled both marker flags are left untouched, not
                // forced to false.
                if (this.isDrawMarkerPanel.Enabled)
                {
                    mapExportParam.IsDrawMarkers = this.isDrawMarkersCheckBox.Checked;
                    mapExportParam.IsDrawMarkersText = this.isDrawMakersTextCheckBox.Checked;
                }

                mapExportParam.ThreadsCount = this.threadCountSlider.Value;

                // The offline-site flag depends on the checkbox being enabled, while the
                // offline-browse flag depends on it being visible.
                mapExportParam.IsBuildOfflineSite = this.buildOfflineSiteCheckBox.Enabled && this.buildOfflineSiteCheckBox.Checked;

                mapExportParam.IsOfflineBrowse = this.offlineBrowseCheckBox.Visible && this.offlineBrowseCheckBox.Checked;
            }

            #region 坐标系定位

            // Rectification is read for every display style, unlike the block above.
            if (this.rectifyCheckBox.Enabled && this.rectifyCheckBox.Checked)
            {
                mapExportParam.Rectify = this.rectifyCheckBox.Checked;

                // The selected item is compared by reference with the three known combo items;
                // anything else leaves RectifyPosition unset.
                if (rectifyTypeCombox.SelectedItem == comboItem_RectifyByCenter)
                {
                    mapExportParam.RectifyPosition = GalbeRo.Business.Export.RectifyPosition.Center;
                }
                else if (rectifyTypeCombox.SelectedItem == comboItem_RectifyByTopLeft)
                {
                    mapExportParam.RectifyPosition = GalbeRo.Business.Export.RectifyPosition.TopLeft;
                }
                else if (rectifyTypeCombox.SelectedItem == comboItem_RectifyByRightBottom)
                {
                    mapExportParam.RectifyPosition = GalbeRo.Business.Export.RectifyPosition.Bottom;
                }

                double x, y;
                // double.TryParse without a culture uses the current culture, so the decimal
                // separator the user must type follows the system settings.
                if (double.TryParse(this.rectifyXTextBox.Text, out x) == false)
                {
                    this.LogHandler(@"请指定有效的X定位坐标", true, 1);
                    highlighter.SetHighlightColor(this.rectifyXTextBox, DevComponents.DotNetBar.Validator.eHighlightColor.Red);
                    return null;
                }
                else
                {
                    highlighter.SetHighlightColor(this.rectifyXTextBox, DevComponents.DotNetBar.Validator.eHighlightColor.None);
                }

                if (double.TryParse(this.rectifyYTextBox.Text, out y) == false)
                {
                    this.LogHandler(@"请指定有效的Y定位坐标", true, 1);
                    highlighter.SetHighlightColor(this.rectifyYTextBox, DevComponents.DotNetBar.Validator.eHighlightColor.Red);
                    return null;
                }
                else
                {
                    highlighter.SetHighlightColor(this.rectifyYTextBox, DevComponents.DotNetBar.Validator.eHighlightColor.None);
                }

                // The coordinates are stored only after both parse, so a failed Y leaves nothing
                // partly written that the caller would see.
                mapExportParam.RecX = x;

                mapExportParam.RecY = y;
            }

            #endregion

            //文件保存类型
            var exportTypeTtem = this.comboexporttype.SelectedItem as ExportTypeListItem;
            // With nothing selected, or an item of another type, the export type keeps its
            // default; the same holds for the grid format below.
            if (exportTypeTtem != null)
            {
                mapExportParam.ExportType = exportTypeTtem.ExportType;
            }
            //文件保存格式
            var saveItem = this.comboBoxsavetype.SelectedItem as GridFormatListItem;
            if (saveItem != null)
                mapExportParam.GridFormat = saveItem.GridFormat;

            // -1 is the "no level given" value; it stays when compression is off or the level box
            // is empty.
            mapExportParam.Compress = false;
            mapExportParam.CompressLevel = -1;
            if (this.compressCheckBox.Enabled && this.compressCheckBox.Checked)
            {
                mapExportParam.Compress = true;//压缩已存在影像数据

                // Empty text is accepted and keeps -1, while non-empty text that is not an integer
                // fails validation.
                if (!string.IsNullOrEmpty(this.compressLevelTextBox.Text) &&
                    int.TryParse(this.compressLevelTextBox.Text, out mapExportParam.CompressLevel) == false)
                {
                    this.LogHandler(@"请指定有效的值", true, 1);
                    highlighter.SetHighlightColor(this.compressLevelTextBox, DevComponents.DotNetBar.Validator.eHighlightColor.Red);
                    return null;
                }
                else
                {
                    highlighter.SetHighlightColor(this.compressLevelTextBox, DevComponents.DotNetBar.Validator.eHighlightColor.None);
                }
            }

            // The world-file and metadata flags are read straight from their checkboxes, whatever
            // their enabled state.
            mapExportParam.WorldFile = this.worldFileCheckBox.Checked;//创建世界文件

            mapExportParam.CreateMetaFile = this.createMetaFileCheckBox.Checked;

            #endregion
            return mapExportParam;
        }

        /// <summary>
        /// 导出按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonexport_Click(object sender, EventArgs e)
        {
            try
            {
                // Validation messages and red highlights were already produced inside
                // BuildExportParam, so a null result just ends the click.
                this._exportParam = this.BuildExportParam();
                if (this._exportParam == null)
                {
                    return;
                }

                // The panel enters its running state before the task exists, so the export button
                // is already disabled when the task starts.
                SetStartExportFormState();

                _exportTask = new GalbeRo.Business.Export.ExportTask(this.DownloadTask, this._exportParam);

                #region 任务执行
                // All three handlers are attached before Start, so events raised as soon as the
                // task begins running still reach the panel.
                _exportTask.ExportEndEvent += new GalbeRo.Business.Export.ExportEndDelegate(EndHandler);

                _exportTask.ExportLogEvent += new GalbeRo.Business.Export.ExportLogDelegate(LogHandler);

                _exportTask.ExportProgressEvent += new GalbeRo.Business.Export.ExportProgressDelegate(ProgressHandler);

                _exportTask.Start();
                #endregion
            }
            catch (Exception ex)
            {
                // Prompt type 2 shows the failure in red with the error icon; the full exception
                // also goes to the application log.
                this.LogHandler(@"导出出现异常：" + ex.Message, true, 2);

                LogUtil.Error(@"ExportMap", ex);
            }
        }



        /// <summary>
        /// 得到
        /// </summary>
        /// <returns></returns>
        private string GetExportDirectory(ExportTypeListItem item)
        {
            // Returns an empty string when there is no download task; otherwise the task name and
            // the item's label joined by an underscore, e.g. "Task1" and "TIFF" give "Task1_TIFF".
            string absoluteFileDir = string.Empty;
            if (this.DownloadTask != null)
            {
                absoluteFileDir = this.DownloadTask.Name + "_" + item.DisplayLabel;
            }

            return absoluteFileDir;
        }

        /// <summary>
        /// 开始导出时，设置导出窗体的状态
        /// </summary>
        private void SetStartExportFormState()
        {
            // The format "{0}{1}" and empty text reset the animated indicator before progress
            // updates fill ProgressText in.
            this.progressPic.IsRunning = true;
            this.progressPic.ProgressTextFormat = @"{0}{1}";
            this.progressPic.ProgressText = "";

            this.advancedSettingsPanel.Expanded = false;
            // The close button is only disabled when the panel is hosted in an ExportForm;
            // elsewhere FindForm's result fails the cast and this step is skipped.
            ExportForm exportForm = this.FindForm() as ExportForm;
            if (exportForm != null)
            {
                exportForm.CloseButtonEnabled = false;
            }
            // Disabling the export button keeps a second click from starting another task while
            // this one runs.
            this.buttonexport.Enabled = false;

            this.buttonXStopExport.Visible = true;
            this.buttonXStopExport.Enabled = true;
            this.buttonXPauseExport.Visible = true;
            this.buttonXPauseExport.Enabled = true;

            this.progressPic.Visible = true;
            this.progressBarX.Visible = true;
            // The bar restarts at 0 so a previous run's value isn't shown before the first
            // progress callback.
            this.progressBarX.Value = 0;
            this.groupPanelLevels.BackColor = Color.White;
            // Refresh repaints at once so the new state shows before the task starts working.
            this.Refresh();
        }

        /// <summary>
        /// 结束导出时，设置导出窗体的状态
        /// </summary>
        private void SetEndExportFormState()
        {
            // Reverses SetStartExportFormState: it hides the stop, pause and progress controls,
            // re-enables export and restores the host form's close button.
            this.buttonXStopExport.Visible = false;
            this.buttonXPauseExport.Visible = false;
            this.buttonexport.Enabled = true;

            this.progressBarX.Visible = false;
            this.progressPic.Visible = false;
            this.progressPic.IsRunning = false;
            ExportForm exportForm = this.FindForm() as ExportForm;
            if (exportForm != null)
            {
                exportForm.CloseButtonEnabled = true;
            }
            this.Refresh();
        }

        /// <summary>
        /// 日志显示
        /// </summary>
        /// <param name="logMessage"></param>
        /// <param name="isPrompt"></param>
        /// <param name="promptType"></param>
        private void LogHandler(string logMessage, bool isPrompt, int promptType, bool isProgressInfo = false)
        {
            // Any thread may call this, for example through the task's log event; the display work
            // is queued onto the UI thread instead of touching controls directly.
            MethodInvoker mi = new MethodInvoker(
                delegate
                {
                    this.ShowMessage(logMessage, isPrompt, promptType, isProgressInfo);
                });

            try
            {
                // BeginInvoke returns without waiting, so messages are shown in posting order but
                // after this method returns.
                this.BeginInvoke(mi);
            }
            catch (Exception exp)
            {
                // If posting fails, for example because the control has no window handle yet or it
                // has been destroyed, the error is logged and the message is dropped.
                LogUtil.Error(exp, null);
            }
        }

        /// <summary>
        /// Shows a log line on the UI thread: the log label holds the latest line in the colour of
        /// its prompt type (0 information, 1 warning, 2 error) with the matching icon beside it,
        /// and the line goes on to LogEvent, through which a host screen (the download screen,
        /// where the label is hidden) shows prompts itself.
        /// </summary>
        private void ShowMessage(string logMessage, bool isPrompt, int promptType, bool isProgressInfo)
        {
            this.logLabelX.Text = logMessage;
            Icon icon;
            // Any prompt type other than Info or Warn, including unexpected values, gets red text
            // and the error icon.
            if (promptType == (int)LogTypeEnum.Info)
            {
                this.logLabelX.ForeColor = Color.Black;
                icon = SystemIcons.Information;
            }
            else if (promptType == (int)LogTypeEnum.Warn)
            {
                this.logLabelX.ForeColor = Color.DarkOrange;
                icon = SystemIcons.Warning;
            }
            else
            {
                this.logLabelX.ForeColor = Color.Red;
                icon = SystemIcons.Error;
            }
            // A new bitmap is made from the system icon on every message.
            this.infoPictureBox.Image = icon.ToBitmap();
            // The delegate is read once into a local, so the null check and the call use the same
            // value.
            GalbeRo.Business.Export.ExportLogDelegate logEvent = this.cq;
            if (logEvent != null)
            {
                logEvent(logMessage, isPrompt, promptType, isProgressInfo);
            }
        }

        /// <summary>
        /// 显示进度信息
        /// </summary>
        /// <param name="completedCount"></param>
        /// <param name="total"></param>
        private void ProgressHandler(long completedCount, long total)
        {
            // The step is computed, with a minimum of 1 for totals under 100, but the update below
            // does not use it.
            var step = total / 100;
            if (step == 0)
            {
                ++step;
            }
            MethodInvoker mi = new MethodInvoker(
                delegate
                {
                    // Maximum is set before Value on each call, so a total that grows between
                    // callbacks still fits the bar.
                    this.progressBarX.Maximum = (int)total;
                    this.progressBarX.Value = (int)completedCount;
                    // The ratio is formatted with the P specifier, e.g. 25 completed of 200 gives
                    // 0.125, shown as about 12.50 percent depending on culture.
                    this.progressPic.ProgressText = string.Format(@"进度 {0:P}", (double)completedCount / total);
                });
            try
            {
                // Progress is posted like log lines, without waiting, and a failed post is only
                // logged.
                this.BeginInvoke(mi);
            }
            catch (Exception exp)
            {
                LogUtil.Error(exp, null);
            }
        }
        #endregion
    }
}
