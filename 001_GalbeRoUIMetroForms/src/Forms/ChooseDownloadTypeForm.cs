using System;
using System.Windows.Forms;
using GalbeRo.UI.MetroForms.Controls;

namespace GalbeRo.UI.MetroForms.Forms
{
    /// <summary>
    /// 选择下载类型: what to download in an area drawn on a map tab, the map, the elevations (once
    /// the tab's Google Earth browser is ready) or the POIs of a keyword. Read DownloadType (Null
    /// when the form is closed without a choice) and PoiKeyword after ShowDialog returns.
    /// </summary>
    public class ChooseDownloadTypeForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelX messageLabel;
        private DevComponents.DotNetBar.ButtonX mapButton;
        private DevComponents.DotNetBar.ButtonX elevationButton;
        private DevComponents.DotNetBar.ButtonX poiButton;
        private DevComponents.DotNetBar.Controls.TextBoxX poiKeywordTextBox;

        public ChooseDownloadTypeForm()
        {
            InitializeComponent();
        }

        public DownloadType DownloadType { get; private set; }

        /// <summary>
        /// The keyword typed for a POI download.
        /// </summary>
        public string PoiKeyword
        {
            get { return poiKeywordTextBox.Text.Trim(); }
        }

        /// <summary>
        /// Elevations can be chosen only when the map tab's Google Earth browser is ready.
        /// </summary>
        public void Init(MapTabControl mapTab)
        {
            DownloadType = DownloadType.Null;
            elevationButton.Enabled = mapTab != null && mapTab.GEInited;
        }

        private void Choose(DownloadType type)
        {
            DownloadType = type;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void mapButton_Click(object sender, EventArgs e)
        {
            Choose(DownloadType.Map);
        }

        private void elevationButton_Click(object sender, EventArgs e)
        {
            Choose(DownloadType.Elevation);
        }

        private void poiButton_Click(object sender, EventArgs e)
        {
            if (PoiKeyword.Length == 0)
            {
                PromptUtilX.WarnX(this, "请输入POI关键字", 3);
                poiKeywordTextBox.Focus();
                return;
            }
            Choose(DownloadType.POI);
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
            this.messageLabel = new DevComponents.DotNetBar.LabelX();
            this.mapButton = new DevComponents.DotNetBar.ButtonX();
            this.elevationButton = new DevComponents.DotNetBar.ButtonX();
            this.poiButton = new DevComponents.DotNetBar.ButtonX();
            this.poiKeywordTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.SuspendLayout();
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new System.Drawing.Point(16, 12);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(330, 22);
            this.messageLabel.TabIndex = 0;
            this.messageLabel.Text = "请选择要在所绘区域内下载的数据：";
            // 
            // mapButton
            // 
            this.mapButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.mapButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.mapButton.Location = new System.Drawing.Point(16, 44);
            this.mapButton.Name = "mapButton";
            this.mapButton.Size = new System.Drawing.Size(100, 28);
            this.mapButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.mapButton.TabIndex = 1;
            this.mapButton.Text = "下载地图";
            this.mapButton.Click += new System.EventHandler(this.mapButton_Click);
            // 
            // elevationButton
            // 
            this.elevationButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.elevationButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.elevationButton.Location = new System.Drawing.Point(130, 44);
            this.elevationButton.Name = "elevationButton";
            this.elevationButton.Size = new System.Drawing.Size(100, 28);
            this.elevationButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.elevationButton.TabIndex = 2;
            this.elevationButton.Text = "下载高程";
            this.elevationButton.Tooltip = "谷歌地球组件就绪后可用";
            this.elevationButton.Click += new System.EventHandler(this.elevationButton_Click);
            // 
            // poiKeywordTextBox
            // 
            this.poiKeywordTextBox.Location = new System.Drawing.Point(16, 86);
            this.poiKeywordTextBox.Name = "poiKeywordTextBox";
            this.poiKeywordTextBox.Size = new System.Drawing.Size(214, 21);
            this.poiKeywordTextBox.TabIndex = 3;
            this.poiKeywordTextBox.WatermarkText = "POI关键字，如：学校";
            // 
            // poiButton
            // 
            this.poiButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.poiButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.poiButton.Location = new System.Drawing.Point(244, 82);
            this.poiButton.Name = "poiButton";
            this.poiButton.Size = new System.Drawing.Size(100, 28);
            this.poiButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.poiButton.TabIndex = 4;
            this.poiButton.Text = "下载POI";
            this.poiButton.Click += new System.EventHandler(this.poiButton_Click);
            // 
            // ChooseDownloadTypeForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(362, 124);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.mapButton);
            this.Controls.Add(this.elevationButton);
            this.Controls.Add(this.poiKeywordTextBox);
            this.Controls.Add(this.poiButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseDownloadTypeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "选择下载类型";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
