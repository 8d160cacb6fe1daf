using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using GalbeRo.UI.MetroForms.Controls;

namespace GalbeRo.UI.MetroForms.Forms
{
    /// <summary>
    /// 选择下载类型对话框：对地图上选中的范围，选择下载地图、高程或兴趣点（POI）。
    /// After ShowDialog, DownloadType holds the choice (Null when the dialog was cancelled) and
    /// PoiKeyword the POI keyword.
    /// </summary>
    public class ChooseDownloadTypeForm : MetroForm
    {
        private System.ComponentModel.IContainer components = null;
        private CheckBoxX mapRadioButton;
        private CheckBoxX elevationRadioButton;
        private CheckBoxX poiRadioButton;
        private LabelX poiKeywordLabelX;
        private TextBoxX poiKeywordTextBoxX;
        private ButtonX btnOK;
        private ButtonX btnCancel;

        public ChooseDownloadTypeForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 选择的下载类型；取消时为 Null
        /// </summary>
        public DownloadType DownloadType { get; private set; }

        /// <summary>
        /// POI下载的关键词
        /// </summary>
        public string PoiKeyword
        {
            get { return poiKeywordTextBoxX.Text.Trim(); }
        }

        /// <summary>
        /// 按地图选项卡的状态初始化：高程下载借助谷歌地球视图，只有谷歌地球加载完成后才可选。
        /// </summary>
        public void Init(MapTabControl mapTab)
        {
            elevationRadioButton.Enabled = mapTab != null && mapTab.GEInited;
            mapRadioButton.Checked = true;
            DownloadType = DownloadType.Null;
        }

        private void poiRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The keyword is only asked for a POI download.
            poiKeywordTextBoxX.Enabled = poiRadioButton.Checked;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (poiRadioButton.Checked)
            {
                if (string.IsNullOrEmpty(PoiKeyword))
                {
                    PromptUtilX.WarnX(this, "请输入POI关键词！", 5, eToastPosition.MiddleCenter);
                    return;
                }
                DownloadType = DownloadType.POI;
            }
            else if (elevationRadioButton.Checked && elevationRadioButton.Enabled)
            {
                DownloadType = DownloadType.Elevation;
            }
            else if (mapRadioButton.Checked)
            {
                DownloadType = DownloadType.Map;
            }
            else
            {
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DownloadType = DownloadType.Null;
            this.DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mapRadioButton = new CheckBoxX();
            this.elevationRadioButton = new CheckBoxX();
            this.poiRadioButton = new CheckBoxX();
            this.poiKeywordLabelX = new LabelX();
            this.poiKeywordTextBoxX = new TextBoxX();
            this.btnOK = new ButtonX();
            this.btnCancel = new ButtonX();
            this.SuspendLayout();
            // 
            // mapRadioButton
            // 
            this.mapRadioButton.BackColor = Color.Transparent;
            this.mapRadioButton.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.mapRadioButton.Location = new Point(20, 16);
            this.mapRadioButton.Name = "mapRadioButton";
            this.mapRadioButton.Size = new Size(120, 22);
            this.mapRadioButton.TabIndex = 0;
            this.mapRadioButton.Text = "下载地图";
            // 
            // elevationRadioButton
            // 
            this.elevationRadioButton.BackColor = Color.Transparent;
            this.elevationRadioButton.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.elevationRadioButton.Location = new Point(20, 44);
            this.elevationRadioButton.Name = "elevationRadioButton";
            this.elevationRadioButton.Size = new Size(120, 22);
            this.elevationRadioButton.TabIndex = 1;
            this.elevationRadioButton.Text = "下载高程";
            // 
            // poiRadioButton
            // 
            this.poiRadioButton.BackColor = Color.Transparent;
            this.poiRadioButton.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.poiRadioButton.Location = new Point(20, 72);
            this.poiRadioButton.Name = "poiRadioButton";
            this.poiRadioButton.Size = new Size(120, 22);
            this.poiRadioButton.TabIndex = 2;
            this.poiRadioButton.Text = "下载POI";
            this.poiRadioButton.CheckedChanged += new EventHandler(this.poiRadioButton_CheckedChanged);
            // 
            // poiKeywordLabelX
            // 
            this.poiKeywordLabelX.BackColor = Color.Transparent;
            this.poiKeywordLabelX.Location = new Point(40, 100);
            this.poiKeywordLabelX.Name = "poiKeywordLabelX";
            this.poiKeywordLabelX.Size = new Size(60, 22);
            this.poiKeywordLabelX.TabIndex = 3;
            this.poiKeywordLabelX.Text = "关键词：";
            // 
            // poiKeywordTextBoxX
            // 
            this.poiKeywordTextBoxX.Enabled = false;
            this.poiKeywordTextBoxX.Location = new Point(104, 100);
            this.poiKeywordTextBoxX.Name = "poiKeywordTextBoxX";
            this.poiKeywordTextBoxX.Size = new Size(160, 22);
            this.poiKeywordTextBoxX.TabIndex = 4;
            // 
            // btnOK
            // 
            this.btnOK.ColorTable = eButtonColor.BlueWithBackground;
            this.btnOK.Location = new Point(108, 140);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnOK.TabIndex = 5;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ColorTable = eButtonColor.BlueWithBackground;
            this.btnCancel.Location = new Point(189, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // ChooseDownloadTypeForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(284, 178);
            this.Controls.Add(this.mapRadioButton);
            this.Controls.Add(this.elevationRadioButton);
            this.Controls.Add(this.poiRadioButton);
            this.Controls.Add(this.poiKeywordLabelX);
            this.Controls.Add(this.poiKeywordTextBoxX);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ChooseDownloadTypeForm";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选择下载类型";
            this.ResumeLayout(false);
        }
    }
}
