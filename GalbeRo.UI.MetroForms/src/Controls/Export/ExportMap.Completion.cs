/*
 * Finishes an export run and handles a few small control events. EndHandler clears the stored
 * export task, then queues a delegate onto the control's UI thread with BeginInvoke, so it returns
 * before any UI work runs. That delegate resets the form, picks a result message from the failure
 * flag and export type, shows it in the log label and in a sliding alert balloon, and opens the
 * output folder only on success when the user asked for it. GetLevels turns the checked level
 * boxes into integers, and the slider handler mirrors its value into its text.
 */
namespace GalbeRo.UI.MetroForms.Controls.Export
{
    using GalbeRo.Business.Export;
    using GalbeRo.Business.Util;
    using DevComponents.DotNetBar;
    using DevComponents.DotNetBar.Controls;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class ExportMap : UserControl
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EndHandler(bool failed, long compltedCount)
        {
            try
            {
                this._exportTask = null;
                // Everything in this delegate touches controls, so it must run on the UI thread;
                // BeginInvoke below puts it there.
                MethodInvoker method = delegate {
                    string info;
                    this.SetEndExportFormState();
                    if (failed)
                    {
                        info = Res.CommonText.ExportFailed;
                    }
                    else
                    {
                        // Only the listed types report a count; any other type, ArcGis included,
                        // gets the default text.
                        switch (this._exportParam.ExportType)
                        {
                            case ExportType.DownloadMap:
                            case ExportType.WMSMap:
                            case ExportType.Kmz:
                            case ExportType.Para:
                            case ExportType.OzfOVL:
                            case ExportType.JpgEx:
                            case ExportType.Tile:
                            case ExportType.Map:
                            case ExportType.MtvMap:
                            case ExportType.SplicedMap:
                            case ExportType.Photo:
                            case ExportType.Rangeimage:
                            case ExportType.Grid:
                            case ExportType.Vector:
                                // For example, compltedCount 120 puts "120" into the success
                                // format string.
                                info = string.Format(Res.CommonText.ExportMapSuccessInfo, compltedCount.ToString());
                                break;

                            default:
                                info = Res.CommonText.ExportFailedAndWithoutImage;
                                break;
                        }
                        // ArcGis additionally writes a log entry and opens the Export\tmd folder
                        // under the application base directory, whose path normally ends in a
                        // separator.
                        if (this._exportParam.ExportType == ExportType.ArcGis)
                        {
                            this.LogHandler(Res.CommonText.ExportWMCEOrExpSuccessInfo, true, 0, false);
                            string fileName = string.Format("{0}Export\\tmd", AppDomain.CurrentDomain.BaseDirectory);
                            Process.Start("explorer.exe", fileName);
                        }
                    }
                    this.logLabelX.Text = info;
                    AlertBalloon balloon = new AlertBalloon();
                    // The working area leaves out the taskbar, so placing the balloon at Right
                    // minus Width and Bottom minus Height puts its corner at the visible bottom
                    // right.
                    Rectangle workingArea = Screen.GetWorkingArea(this);
                    balloon.Location = new Point(workingArea.Right - balloon.Width, workingArea.Bottom - balloon.Height);
                    balloon.AutoClose = true;
                    balloon.AutoCloseTimeOut = 10;
                    balloon.AlertAnimation = eAlertAnimation.BottomToTop;
                    balloon.AlertAnimationDuration = 300;
                    balloon.Info = info;
                    balloon.Show(false);
                    if (!failed && this.openDirCheckBox.Checked)
                    {
                        this.openOutputDir();
                    }
                };
                try
                {
                    // If queuing the delegate fails, the error is only logged and no completion
                    // message appears.
                    base.BeginInvoke(method);
                }
                catch (Exception exception)
                {
                    LogUtil.Error(exception, null);
                }
            }
            catch (Exception exception2)
            {
                // Any other failure goes to LogHandler instead of reaching the caller.
                this.LogHandler(exception2.Message, true, 2, false);
            }
        }

        /// <summary>
        /// Walks groupPanelLevels in control-collection order, skips anything that is not a
        /// CheckBoxX, and returns the Tag of each checked box as an int. It returns an empty list
        /// when none is checked, a null Tag becomes 0, and a non-numeric Tag throws.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<int> GetLevels()
        {
            List<int> list = new List<int>();
            foreach (Control control in this.groupPanelLevels.Controls)
            {
                CheckBoxX ex = control as CheckBoxX;
                if ((ex != null) && ex.Checked)
                {
                    list.Add(Convert.ToInt32(ex.Tag));
                }
            }
            return list;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Any exception from launching the link is discarded, so a click never fails visibly.
            try
            {
                Process.Start("http://www.lanmeto.cn");
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void threadCountSlider_ValueChanged(object sender, EventArgs e)
        {
            // The invariant culture keeps the digits plain, so a value of 8 shows as "8" under any
            // regional setting.
            this.threadCountSlider.Text = this.threadCountSlider.Value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
