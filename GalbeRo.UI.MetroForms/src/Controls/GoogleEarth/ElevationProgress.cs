using System;
using System.Windows.Forms;

namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    /// <summary>
    /// 高程下载进度: which area is being sampled and how far, then the number of points written.
    /// The download tool reports from the thread of its browser; the form shows it on its own.
    /// While it runs the button cancels the download, afterwards it closes the form.
    /// </summary>
    public class ElevationProgress : DevComponents.DotNetBar.Metro.MetroForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelX stateLabel;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBar;
        private DevComponents.DotNetBar.ButtonX cancelButton;

        private GoogleEarthElevationDownloadStep step = GoogleEarthElevationDownloadStep.RUNNING;

        public ElevationProgress()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The download this form shows.
        /// </summary>
        public GoogleEarthElevationTool DownloadTool { get; set; }

        /// <summary>
        /// The Google Earth tab that runs the download, or null when a map tab runs it. Its browser
        /// is given back the mouse when the download ends.
        /// </summary>
        public GoogleEarthTabControl MainUIControl { get; set; }

        /// <summary>
        /// Shows the share of the current area done, e.g. "正在下载第 1/2 个区域 37.5%".
        /// </summary>
        public void ProgressHandler(GoogleEarthElevationDownloadStatus status)
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new GoogleEarthElevationDownloadProgressDelegate(ProgressHandler), status);
                return;
            }
            if (step != GoogleEarthElevationDownloadStep.RUNNING)
            {
                return;
            }
            int percent = (int)Math.Round(Math.Max(0, Math.Min(1, status.Percent)) * 100);
            progressBar.Value = percent;
            stateLabel.Text = string.Format("正在下载第 {0}/{1} 个区域 {2}%", status.RectIndex + 1, status.RectCount, percent);
        }

        /// <summary>
        /// The download ended (done, cancelled or stopped at the trial limit): shows the number of
        /// points written and turns the button into a close button.
        /// </summary>
        public void CompleteHandler(long count)
        {
            if (IsDisposed)
            {
                return;
            }
            if (InvokeRequired)
            {
                BeginInvoke(new GoogleEarthElevationDownloadCompleteDelegate(CompleteHandler), count);
                return;
            }
            step = GoogleEarthElevationDownloadStep.COMPLETED;
            progressBar.Value = progressBar.Maximum;
            stateLabel.Text = string.Format("高程下载结束，共下载 {0} 个高程点", count);
            cancelButton.Text = "关闭";
            if (MainUIControl != null && !MainUIControl.IsDisposed)
            {
                // The tab turned dragging off for the download.
                MainUIControl.BeginInvoke(new MethodInvoker(delegate
                {
                    if (MainUIControl.GE != null)
                    {
                        GoogleEarthUtil.EnableDrag(MainUIControl.GE);
                    }
                }));
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (step == GoogleEarthElevationDownloadStep.RUNNING && DownloadTool != null)
            {
                cancelButton.Enabled = false;
                stateLabel.Text = "正在取消...";
                if (MainUIControl != null)
                {
                    // The tab ends the download on its own thread, where the tool runs.
                    MainUIControl.BeginInvoke(new CancelDownloadElevationDelegate(MainUIControl.CancelDownload), DownloadTool);
                }
                else
                {
                    DownloadTool.Cancel();
                }
                return;
            }
            Close();
        }

        /// <summary>
        /// Closing the form while the download runs cancels it.
        /// </summary>
        private void ElevationProgress_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (step == GoogleEarthElevationDownloadStep.RUNNING && DownloadTool != null && cancelButton.Enabled)
            {
                if (MainUIControl != null)
                {
                    MainUIControl.BeginInvoke(new CancelDownloadElevationDelegate(MainUIControl.CancelDownload), DownloadTool);
                }
                else
                {
                    DownloadTool.Cancel();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.stateLabel = new DevComponents.DotNetBar.LabelX();
            this.progressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // stateLabel
            // 
            this.stateLabel.Location = new System.Drawing.Point(16, 12);
            this.stateLabel.Name = "stateLabel";
            this.stateLabel.Size = new System.Drawing.Size(352, 22);
            this.stateLabel.TabIndex = 0;
            this.stateLabel.Text = "正在准备下载...";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(16, 40);
            this.progressBar.Maximum = 100;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(352, 20);
            this.progressBar.TabIndex = 1;
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cancelButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.cancelButton.Location = new System.Drawing.Point(293, 72);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "取消";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // ElevationProgress
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(384, 108);
            this.Controls.Add(this.stateLabel);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ElevationProgress";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "高程下载";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ElevationProgress_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
