/*
 * A small progress window reports the progress of a tile calculation. Assigning Caculator
 * subscribes onDisplayProgress to the calculator's progress event. Each event carries a task, a
 * level z and a progress fraction, and the handler updates the bar and a label on the UI thread.
 * On load the bar is reset to a 0 to 100 range and closing is disabled, so code must close the
 * form.
 */
using System;
using System.Windows.Forms;
using GalbeRo.Util;
using GalbeRo.Business.Util;
using GalbeRo.Business.Download;

namespace GalbeRo.UI.MetroForms.Forms
{
    public class CaculateTilesProgresForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX;
        private System.Windows.Forms.Label taskDescribleLabel;
        private GridTilesCalculator caculator;

        public CaculateTilesProgresForm()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CaculateTilesProgresForm));
            this.progressBarX = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.taskDescribleLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progressBarX
            // 
            this.progressBarX.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.progressBarX.BackColor = System.Drawing.Color.Transparent;
            this.progressBarX.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.progressBarX.BackgroundStyle.BackColor = System.Drawing.Color.GhostWhite;
            this.progressBarX.BackgroundStyle.BackColor2 = System.Drawing.Color.GhostWhite;
            this.progressBarX.BackgroundStyle.BackColorGradientAngle = 90;
            this.progressBarX.BackgroundStyle.BackColorGradientType = DevComponents.DotNetBar.eGradientType.Radial;
            this.progressBarX.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.progressBarX.BackgroundStyle.BorderBottomColor = System.Drawing.Color.GhostWhite;
            this.progressBarX.BackgroundStyle.BorderBottomWidth = 1;
            this.progressBarX.BackgroundStyle.BorderColor = System.Drawing.Color.GhostWhite;
            this.progressBarX.BackgroundStyle.BorderColor2 = System.Drawing.Color.GhostWhite;
            this.progressBarX.BackgroundStyle.BorderColorLight = System.Drawing.Color.GhostWhite;
            this.progressBarX.BackgroundStyle.BorderColorLight2 = System.Drawing.Color.GhostWhite;
            this.progressBarX.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.progressBarX.BackgroundStyle.BorderLeftColor = System.Drawing.Color.GhostWhite;
            this.progressBarX.BackgroundStyle.BorderLeftWidth = 1;
            this.progressBarX.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.progressBarX.BackgroundStyle.BorderRightColor = System.Drawing.Color.GhostWhite;
            this.progressBarX.BackgroundStyle.BorderRightWidth = 1;
            this.progressBarX.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.progressBarX.BackgroundStyle.BorderTopColor = System.Drawing.Color.GhostWhite;
            this.progressBarX.BackgroundStyle.BorderTopWidth = 1;
            this.progressBarX.BackgroundStyle.Class = "";
            this.progressBarX.BackgroundStyle.CornerDiameter = 10;
            this.progressBarX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.progressBarX.BackgroundStyle.CornerTypeBottomLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.progressBarX.BackgroundStyle.CornerTypeBottomRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.progressBarX.BackgroundStyle.CornerTypeTopLeft = DevComponents.DotNetBar.eCornerType.Rounded;
            this.progressBarX.BackgroundStyle.CornerTypeTopRight = DevComponents.DotNetBar.eCornerType.Rounded;
            this.progressBarX.BackgroundStyle.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.progressBarX.BackgroundStyle.TextColor = System.Drawing.Color.Black;
            this.progressBarX.ChunkColor = System.Drawing.Color.Orange;
            this.progressBarX.ChunkColor2 = System.Drawing.Color.OrangeRed;
            this.progressBarX.ChunkGradientAngle = 9;
            this.progressBarX.Cursor = System.Windows.Forms.Cursors.Default;
            this.progressBarX.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.progressBarX.ForeColor = System.Drawing.Color.Blue;
            this.progressBarX.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.progressBarX.Location = new System.Drawing.Point(12, 8);
            this.progressBarX.Name = "progressBarX";
            this.progressBarX.Size = new System.Drawing.Size(440, 26);
            this.progressBarX.Style = (DevComponents.DotNetBar.eDotNetBarStyle)9;
            this.progressBarX.TabIndex = 33;
            this.progressBarX.Text = "计算进度";
            this.progressBarX.TextVisible = true;
            this.progressBarX.Value = 80;
            // 
            // taskDescribleLabel
            // 
            this.taskDescribleLabel.AutoSize = true;
            this.taskDescribleLabel.Location = new System.Drawing.Point(24, 30);
            this.taskDescribleLabel.Name = "taskDescribleLabel";
            this.taskDescribleLabel.Size = new System.Drawing.Size(0, 13);
            this.taskDescribleLabel.TabIndex = 34;
            // 
            // CaculateTilesProgresForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CaptionFont = new System.Drawing.Font("宋体", 10F);
            this.ClientSize = new System.Drawing.Size(464, 46);
            this.Controls.Add(this.taskDescribleLabel);
            this.Controls.Add(this.progressBarX);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "CaculateTilesProgresForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "计算切片进度";
            this.Load += new System.EventHandler(this.CaculateTilesProgresForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

         // 开始计算前的初始化信息
        public GridTilesCalculator Caculator
        {
            get { return caculator; }
            // Subscribes before storing, and never unsubscribes an earlier calculator; a null
            // value throws.
            set { value.CaculateTilesProgressEvent += onDisplayProgress;  caculator = value; ; }
        }
        // 加载窗口的时候，显示计算的进度
        private void CaculateTilesProgresForm_Load(object sender, EventArgs e)
        {
            this.progressBarX.Maximum = 100;
            // These replace the designer's starting value of 80 and the bar text, so the bar opens
            // near empty at zero percent.
            this.progressBarX.Value = 1;
            this.progressBarX.Text = String.Format("计算完成0.00%");
            this.CenterToScreen();
            // Closing is disabled only once the form loads, so the window stays open until code
            // closes it.
            this.CloseEnabled = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }

        private void onDisplayProgress(DownloadTask task,int z,double progress)
        {
            // The try covers only the BeginInvoke call itself, such as when the form has no window
            // handle yet. Errors inside the delegate happen later on the UI thread and are not
            // caught here.
            try
            {
            // Progress events may come from a worker thread, so controls are updated through
            // BeginInvoke on the UI thread.
            this.BeginInvoke(new MethodInvoker(() =>
            {
                // The value is the fraction times 100 cast to int, so 0.4567 shows 45; a fraction
                // above 1 gives more than Maximum set on load.
                this.progressBarX.Value = (int)(progress * 100);
                // The percentage is printed from the unrounded double with no format, so the text
                // can show decimals while the bar value is truncated.
                this.progressBarX.Text = string.Format("计算完成:{0} %,当前级别 {1}",progress*100,z);
                this.taskDescribleLabel.Text = string.Format("正在计算{0}的切片组级别：{1}", task.Name, ListUtil.ToString(task.Levels, "、"));
             }));
            }
            catch (Exception ex)
            {
                LogUtil.Error(ex, null);
            }
        }
    }
}
