/*
 * Shows a small modal progress bar while a download task's data is rectified, and closes itself
 * when rectification finishes. The caller sets DownloadTask first. Load then creates the rectify
 * tool, subscribes to its events and starts it. Progress and completion events are marshalled to
 * the form's thread with BeginInvoke. On completion the form raises RectifyDataCompletetedEvent
 * with the task and closes. Closing the form by any path stops the tool.
 */
using System;
using System.Windows.Forms;
using GalbeRo.Business.DB;
using GalbeRo.Business.Util;
using System.ComponentModel;
using System.Data;
using GalbeRo.Business.Download;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar;


namespace GalbeRo.UI.MetroForms.Forms
{
    public class RectifyDownloadDataForm : MetroForm
    {  
        private System.ComponentModel.IContainer components;
        ProgressBarX progressBarX1;

        public RectifyDownloadDataForm()
        {
            InitializeComponent();
        }

        #region Dispose

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #endregion

        #region Component Designer generated code

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RectifyDownloadDataForm));
            progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            SuspendLayout();
            // 
            // progressBarX1
            // 
            progressBarX1.BackColor = System.Drawing.Color.Transparent;
            // 
            // 
            // 
            progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            progressBarX1.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            progressBarX1.BackgroundStyle.TextColor = System.Drawing.Color.Black;
            progressBarX1.Font = new System.Drawing.Font(GalbeRo.SysMessage.SysStrings.GetString(84534), 9F);
            progressBarX1.ForeColor = System.Drawing.Color.Black;
            progressBarX1.Location = new System.Drawing.Point(12, 0);
            progressBarX1.Name = GalbeRo.SysMessage.SysStrings.GetString(84542);
            progressBarX1.Size = new System.Drawing.Size(470, 23);
            progressBarX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            progressBarX1.TabIndex = 0;
            progressBarX1.Text = GalbeRo.SysMessage.SysStrings.GetString(84572);
            progressBarX1.TextVisible = true;
            // 
            // RectifyDownloadDataForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            CaptionFont = new System.Drawing.Font(GalbeRo.SysMessage.SysStrings.GetString(84580), 10F);
            ClientSize = new System.Drawing.Size(493, 33);
            Controls.Add(progressBarX1);
            DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = ((System.Drawing.Icon)(resources.GetObject(GalbeRo.SysMessage.SysStrings.GetString(84588))));
            MaximizeBox = false;
            Name = GalbeRo.SysMessage.SysStrings.GetString(84612);
            StartPosition = FormStartPosition.CenterParent;
            Text = GalbeRo.SysMessage.SysStrings.GetString(84662);
            FormClosing += new FormClosingEventHandler(RectifyDownloadDataForm_FormClosing);
            Load += new EventHandler(RectifyDownloadData_Load);
            ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// This must be assigned before the form loads. Load hands it to the rectify tool, and the
        /// progress handler reads its SuccessCount as the total.
        /// </summary>
        public DownloadTask DownloadTask;
        private RectifyDownloadTaskDataTool rectifyTool;

        public event RectifyDataCompletedDelegate RectifyDataCompletetedEvent;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RectifyDownloadData_Load(object sender, EventArgs e)
        {
           MaximizeBox = false;

           // A new tool is created on each load and bound to the task assigned above.
           rectifyTool = new RectifyDownloadTaskDataTool(DownloadTask);
           rectifyTool.ProgressEvent += new RectifyDownloadTaskDataProgressDelegate(rectifyTool_ProgressEvent);
           rectifyTool.CompleteEvent += new RectifyDownloadTaskDataCompleteDelegate(rectifyTool_CompleteEvent);
           progressBarX1.Maximum = 100;
           progressBarX1.Value = 0;

           rectifyTool.StartRectify();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void rectifyTool_ProgressEvent(DownloadTask task, int z, long processedCount, long currentLevel_PocssedTotal, long errorTotal, long curentLevel_ErrorTotal)
        {
            // The percentage is processedCount divided by the task's SuccessCount, clamped to 100.
            // For example, 50 processed of 200 gives 25, and 250 of 200 gives 100.
            MethodInvoker method = delegate
            {
                long total = (long)DownloadTask.SuccessCount;
                int percentIntValue = 0;

                // A zero total skips the division and shows the bar as full.
                if (total > 0)
                {
                    percentIntValue = (int)(100.0 * (processedCount + 0.0) / total);
                    if (percentIntValue > 100)
                    {
                        percentIntValue = 100;
                    }
                }
                else
                {
                    percentIntValue = 100;
                }
                // The text shows the processed count, the SuccessCount total, the current level z
                // and the overall error total. The per-level counts and the task argument are not
                // displayed.
                string s2 = String.Format("    处理：{0}    /    成功修复：{1}    , 当前级别：{2}   ,  {3}", processedCount, total, z, errorTotal);
                progressBarX1.Text = s2;
                progressBarX1.Value = percentIntValue;
            };
            // BeginInvoke throws InvalidOperationException when the form has no window handle,
            // such as after it has closed. That exception is logged here instead of being passed
            // back to the tool's thread.
            try
            {
                BeginInvoke(method);

            }
            catch (Exception ex)
            {
                LogUtil.Error(ex);

            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void rectifyTool_CompleteEvent(DownloadTask task, long failedTotal)
        {
            MethodInvoker method = delegate
            {
                // Subscribers are notified with the finished task before the form closes.
                if (RectifyDataCompletetedEvent!=null)
                {
                    RectifyDataCompletetedEvent(task);
                }
                CloseEnabled = true;
                // On this path Stop is called here and again by the FormClosing handler when Close
                // runs.
                rectifyTool.Stop();
                this.Close();
            };
            try
            {
                BeginInvoke(method);

            }
            catch (Exception ex)
            {
                LogUtil.Error(ex);

            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RectifyDownloadDataForm_FormClosing(object sender, FormClosingEventArgs e)
        {
           // This stops rectification whenever the form closes, including when the user closes it
           // mid-run.
           rectifyTool.Stop();
        }

    }
}
