/*
 * Handles the output side of the map export control: choosing the output coordinate system,
 * showing or hiding marker-text options, picking and opening the save folder, and pausing,
 * resuming or stopping the running export task. The projection menu handlers each build a path
 * under csDir and pass it to ReadPrj, which stores the projection text in _dstProj and shows it in
 * a tooltip. The pause and stop handlers act on _exportTask only when it exists. Errors in these
 * handlers go to LogHandler as error entries instead of propagating.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.ComponentModel;
using DevComponents.DotNetBar;

using GalbeRo.Business.Export;

namespace GalbeRo.UI.MetroForms.Controls.Export
{
    /// <summary>
    /// 地图导出控件
    /// </summary>
    public partial class ExportMap : System.Windows.Forms.UserControl
    {
        private void outPrjXian80_Click(object sender, EventArgs e)
        {
            // The projection file name comes from a XianAndWgsCovert constant under csDir; passing
            // true makes this selection the destination projection.
            string fileName = csDir + System.IO.Path.DirectorySeparatorChar + XianAndWgsCovert.EPSG4490;
            ReadPrj(fileName, true, outProjLabel, "输出坐标系统：", sender);
        }
        private void outPrjBeijing54_Click(object sender, EventArgs e)
        {
            string fileName = csDir + System.IO.Path.DirectorySeparatorChar + XianAndWgsCovert.EPSG4524;
            ReadPrj(fileName, true, outProjLabel, "输出坐标系统：", sender);
        }

        private void outPrjGoogleMaps_Click(object sender, EventArgs e)
        {
            string fileName = csDir + System.IO.Path.DirectorySeparatorChar + XianAndWgsCovert.EPSG3857;
            ReadPrj(fileName, true, outProjLabel, "输出坐标系统：", sender);
        }

       
        /// <summary>
        /// Subscriptions are forwarded straight to the cq delegate field, so handlers added here
        /// receive whatever is raised through cq.
        /// </summary>
        public event ExportLogDelegate LogEvent
        {
            add { cq += value; }
            remove { cq -= value; }
        }
        /// <summary>
        /// File.ReadAllText throws if the file is missing, and nothing here catches it, so the
        /// exception reaches the menu handler's caller.
        /// </summary>
        private void ReadPrj(string prjFile, bool isdstPrj, Label lable, string inoroutStr, object sender)
        {
            string prj = File.ReadAllText(prjFile);
            // On empty text the tooltip and label are still updated, but _dstProj keeps its
            // previous value.
            if (string.IsNullOrEmpty(prj))
            {
                superTooltip.SetSuperTooltip(lable, new DevComponents.DotNetBar.SuperTooltipInfo("", "", prj, null, null, DevComponents.DotNetBar.eTooltipColor.Default, false, false, new Size(0, 0)));
                superTooltip.ShowTooltip(sender);
                lable.Text = inoroutStr + System.IO.Path.GetFileNameWithoutExtension(prjFile);
                return;
            }
            if (isdstPrj)
            {
                // Only a non-empty projection text reaches this line, and it is trimmed before it
                // is stored.
                _dstProj = prj.Trim();
            }
            superTooltip.SetSuperTooltip(lable, new DevComponents.DotNetBar.SuperTooltipInfo("", "", prj, null, null, DevComponents.DotNetBar.eTooltipColor.Default, false, false, new Size(0, 0)));
            superTooltip.ShowTooltip(sender);
            lable.Text = inoroutStr + System.IO.Path.GetFileNameWithoutExtension(prjFile);
        }
      
        private void isDrawMarkersSwitchButton_ValueChanged(object sender, EventArgs e)
        {
            // The marker-text checkbox is shown only when markers are checked and the first export
            // type (index 0) is selected; every other combination hides it.
            if (isDrawMarkersCheckBox.Checked)
            {
                if (this.comboexporttype.SelectedIndex == 0)
                {
                    isDrawMakersTextCheckBox.Visible = true;
                }
                else
                {
                    isDrawMakersTextCheckBox.Visible = false;
                }
            }
            else
            {
                isDrawMakersTextCheckBox.Visible = false;
            }
        }
        private void buttonbrowse_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folder = new FolderBrowserDialog();

            folder.Description = "选择保存目录";

            // The dialog opens at the current save path, and the text box changes only when the
            // user confirms with OK.
            folder.SelectedPath = this.textBoxsavepath.Text;

            if (folder.ShowDialog() == DialogResult.OK)
            {
                this.textBoxsavepath.Text = folder.SelectedPath;
            }
        }

        private void openOutputDir()
        {
            try
            {
                string path = this.textBoxsavepath.Text;
                while (true)
                {
                    // Forward slashes become backslashes so the path matches the separator joined
                    // below; both branches break, so the body runs once and leaves the directory
                    // existing.
                    path = path.Replace("/", "\\");

                    if (Directory.Exists(path))
                    {
                        break;
                    }
                    else
                    {
                        Directory.CreateDirectory(path);

                        break;
                    }
                }


                string pathParam;

                // A type-specific subfolder is opened only if it already exists. For example, with
                // path D:\out and exportDir tiles, Explorer opens D:\out\tiles if that folder
                // exists and D:\out otherwise.
                ExportTypeListItem exportType = this.comboexporttype.SelectedItem as ExportTypeListItem;
                string exportDir = GetExportDirectory(exportType);
                if (!string.IsNullOrEmpty(exportDir))
                {
                    pathParam = path + "\\" + exportDir;
                    if (!System.IO.Directory.Exists(pathParam))
                    {
                        pathParam = path;
                    }
                }
                else
                {
                    pathParam = path;
                }
                if (string.IsNullOrEmpty(pathParam))
                {
                    return;
                }
                System.Diagnostics.Process.Start("explorer.exe", pathParam);
            }
            catch (Exception ex)
            {
                LogHandler(ex.Message, true, (int)LogTypeEnum.Err, false);
                return;
            }
        }


        /// <summary>
        /// 暂停
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonXPauseExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (_exportTask == null)
                {
                    return;
                }
                // The toggle depends on the task's thread state. Suspended resumes the task and
                // Running pauses it, while any other state leaves the buttons unchanged.
                if (_exportTask.GetThreadState() == ThreadState.Suspended)
                {

                    _exportTask.Restart();
                    this.buttonXPauseExport.Text = "暂停";

                    buttonXStopExport.Enabled = true;

                    this.progressPic.IsRunning = true;

                    LogHandler("启动导出任务.....", true, (int)LogTypeEnum.Info, false);
                }
                else if (_exportTask.GetThreadState() == ThreadState.Running)
                {
                    _exportTask.Pause();
                    this.buttonXPauseExport.Text = "启动";


                    // Stop stays disabled while the task is paused and is enabled again on resume.
                    buttonXStopExport.Enabled = false;

                    this.progressPic.IsRunning = false;

                    LogHandler("正在暂停导出任务.....", true, (int)LogTypeEnum.Info, false);
                }
            }
            catch (Exception ex)
            {
                LogHandler(ex.Message, true, (int)LogTypeEnum.Err, false);
            }
        }
        /// <summary>
        /// 结束导出任务
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonXStopExport_Click(object sender, EventArgs e)
        {
            try
            {
                if (_exportTask == null)
                {
                    return;
                }
                // After Stop, the pause button is disabled; this handler does not change the stop
                // button itself.
                _exportTask.Stop();
                this.buttonXPauseExport.Enabled = false;
            }
            catch (Exception ex)
            {
                LogHandler(ex.Message, true, (int)LogTypeEnum.Err, false);
            }
        }
    }
}
