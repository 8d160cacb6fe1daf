namespace GalbeRo.UI.MetroForms.Forms
{
    partial class ExportFileForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCancel = new DevComponents.DotNetBar.ButtonX();
            this.btnOK = new DevComponents.DotNetBar.ButtonX();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.highlighter = new DevComponents.DotNetBar.Validator.Highlighter();
            this.projTransformCheckBox = new System.Windows.Forms.CheckBox();
            this.prjTrasformPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.superTooltip = new DevComponents.DotNetBar.SuperTooltip();
            this.outPutTypePanel = new DevComponents.DotNetBar.PanelEx();
            this.KMLRadioButton = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.excelRadioButton = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.outPathButton = new DevComponents.DotNetBar.ButtonX();
            this.outPathTextBox = new System.Windows.Forms.TextBox();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.openOutPathButton = new DevComponents.DotNetBar.ButtonX();
            this.logTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.shpRadioButton = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.inProjLabel = new System.Windows.Forms.Label();
            this.outProjLabel = new System.Windows.Forms.Label();
            this.outProjButton = new DevComponents.DotNetBar.ButtonX();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.outPrjCGCS2000 = new DevComponents.DotNetBar.ButtonItem();
            this.outPrjWGS84 = new DevComponents.DotNetBar.ButtonItem();
            this.outPrjXian80 = new DevComponents.DotNetBar.ButtonItem();
            this.outPrjBeijing54 = new DevComponents.DotNetBar.ButtonItem();
            this.outPrjGoogleMaps = new DevComponents.DotNetBar.ButtonItem();
            this.inProjButton = new DevComponents.DotNetBar.ButtonX();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.inPrjCGCS2000 = new DevComponents.DotNetBar.ButtonItem();
            this.inPrjWGS84 = new DevComponents.DotNetBar.ButtonItem();
            this.inPrjXian80 = new DevComponents.DotNetBar.ButtonItem();
            this.inPrjBeijing54 = new DevComponents.DotNetBar.ButtonItem();
            this.inPrjGoogleMaps = new DevComponents.DotNetBar.ButtonItem();
            this.GCJ02ToBD09Radio = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.GCJ02ToWGSRadio = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.BD09ToGCJ02Radio = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.WGSToGCJ02Radio = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.WGSToBD09Radio = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.BD09ToWGSRadio = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.rectifyCheckBox = new System.Windows.Forms.CheckBox();
            this.rectifyPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.formatDefaultRadioButton = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.formatNationalRadioButton = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.nationalSettingPanelEx = new DevComponents.DotNetBar.PanelEx();
            this.categoryTextBox = new System.Windows.Forms.TextBox();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.categoryCodeTextBox = new System.Windows.Forms.TextBox();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.collectPersonTextBox = new System.Windows.Forms.TextBox();
            this.infoButtonX = new DevComponents.DotNetBar.ButtonX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.groupBox1.SuspendLayout();
            this.prjTrasformPanelEx.SuspendLayout();
            this.outPutTypePanel.SuspendLayout();
            this.rectifyPanelEx.SuspendLayout();
            this.nationalSettingPanelEx.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.Transparent;
            this.labelX1.Location = new System.Drawing.Point(12, 22);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(70, 22);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "输出类型：";
            // 
            // shpRadioButton
            // 
            this.shpRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.shpRadioButton.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.shpRadioButton.Location = new System.Drawing.Point(4, 2);
            this.shpRadioButton.Name = "shpRadioButton";
            this.shpRadioButton.Size = new System.Drawing.Size(100, 22);
            this.shpRadioButton.TabIndex = 0;
            this.shpRadioButton.Text = "Shapefile";
            this.shpRadioButton.CheckedChanged += new System.EventHandler(this.saveTypeRadioButton_CheckedChanged);
            // 
            // excelRadioButton
            // 
            this.excelRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.excelRadioButton.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.excelRadioButton.Location = new System.Drawing.Point(110, 2);
            this.excelRadioButton.Name = "excelRadioButton";
            this.excelRadioButton.Size = new System.Drawing.Size(80, 22);
            this.excelRadioButton.TabIndex = 1;
            this.excelRadioButton.Text = "Excel";
            this.excelRadioButton.CheckedChanged += new System.EventHandler(this.saveTypeRadioButton_CheckedChanged);
            // 
            // KMLRadioButton
            // 
            this.KMLRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.KMLRadioButton.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.KMLRadioButton.Location = new System.Drawing.Point(196, 2);
            this.KMLRadioButton.Name = "KMLRadioButton";
            this.KMLRadioButton.Size = new System.Drawing.Size(80, 22);
            this.KMLRadioButton.TabIndex = 2;
            this.KMLRadioButton.Text = "KML";
            this.KMLRadioButton.CheckedChanged += new System.EventHandler(this.saveTypeRadioButton_CheckedChanged);
            // 
            // outPutTypePanel
            // 
            this.outPutTypePanel.CanvasColor = System.Drawing.SystemColors.Control;
            this.outPutTypePanel.Controls.Add(this.shpRadioButton);
            this.outPutTypePanel.Controls.Add(this.excelRadioButton);
            this.outPutTypePanel.Controls.Add(this.KMLRadioButton);
            this.outPutTypePanel.Location = new System.Drawing.Point(88, 18);
            this.outPutTypePanel.Name = "outPutTypePanel";
            this.outPutTypePanel.Size = new System.Drawing.Size(290, 28);
            this.outPutTypePanel.TabIndex = 1;
            // 
            // labelX6
            // 
            this.labelX6.BackColor = System.Drawing.Color.Transparent;
            this.labelX6.Location = new System.Drawing.Point(12, 54);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(70, 22);
            this.labelX6.TabIndex = 2;
            this.labelX6.Text = "Excel格式：";
            // 
            // formatDefaultRadioButton
            // 
            this.formatDefaultRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.formatDefaultRadioButton.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.formatDefaultRadioButton.Checked = true;
            this.formatDefaultRadioButton.Location = new System.Drawing.Point(4, 2);
            this.formatDefaultRadioButton.Name = "formatDefaultRadioButton";
            this.formatDefaultRadioButton.Size = new System.Drawing.Size(100, 22);
            this.formatDefaultRadioButton.TabIndex = 0;
            this.formatDefaultRadioButton.Text = "默认格式";
            this.formatDefaultRadioButton.CheckedChanged += new System.EventHandler(this.saveFormatRadioButton_CheckedChanged);
            // 
            // formatNationalRadioButton
            // 
            this.formatNationalRadioButton.BackColor = System.Drawing.Color.Transparent;
            this.formatNationalRadioButton.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.formatNationalRadioButton.Location = new System.Drawing.Point(110, 2);
            this.formatNationalRadioButton.Name = "formatNationalRadioButton";
            this.formatNationalRadioButton.Size = new System.Drawing.Size(100, 22);
            this.formatNationalRadioButton.TabIndex = 1;
            this.formatNationalRadioButton.Text = "国测局格式";
            this.formatNationalRadioButton.CheckedChanged += new System.EventHandler(this.saveFormatRadioButton_CheckedChanged);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(216, 6);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(53, 12);
            this.linkLabel1.TabIndex = 2;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "格式说明";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.Controls.Add(this.formatDefaultRadioButton);
            this.panelEx1.Controls.Add(this.formatNationalRadioButton);
            this.panelEx1.Controls.Add(this.linkLabel1);
            this.panelEx1.Location = new System.Drawing.Point(88, 50);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(290, 28);
            this.panelEx1.TabIndex = 3;
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.Location = new System.Drawing.Point(4, 4);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(70, 22);
            this.labelX3.TabIndex = 0;
            this.labelX3.Text = "项目类别：";
            // 
            // categoryTextBox
            // 
            this.categoryTextBox.Location = new System.Drawing.Point(76, 4);
            this.categoryTextBox.Name = "categoryTextBox";
            this.categoryTextBox.Size = new System.Drawing.Size(120, 21);
            this.categoryTextBox.TabIndex = 1;
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.Transparent;
            this.labelX4.Location = new System.Drawing.Point(204, 4);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(70, 22);
            this.labelX4.TabIndex = 2;
            this.labelX4.Text = "类别代码：";
            // 
            // categoryCodeTextBox
            // 
            this.categoryCodeTextBox.Location = new System.Drawing.Point(276, 4);
            this.categoryCodeTextBox.Name = "categoryCodeTextBox";
            this.categoryCodeTextBox.Size = new System.Drawing.Size(120, 21);
            this.categoryCodeTextBox.TabIndex = 3;
            // 
            // labelX5
            // 
            this.labelX5.BackColor = System.Drawing.Color.Transparent;
            this.labelX5.Location = new System.Drawing.Point(4, 32);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(70, 22);
            this.labelX5.TabIndex = 4;
            this.labelX5.Text = "采集人：";
            // 
            // collectPersonTextBox
            // 
            this.collectPersonTextBox.Location = new System.Drawing.Point(76, 32);
            this.collectPersonTextBox.Name = "collectPersonTextBox";
            this.collectPersonTextBox.Size = new System.Drawing.Size(120, 21);
            this.collectPersonTextBox.TabIndex = 5;
            // 
            // nationalSettingPanelEx
            // 
            this.nationalSettingPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.nationalSettingPanelEx.Controls.Add(this.labelX3);
            this.nationalSettingPanelEx.Controls.Add(this.categoryTextBox);
            this.nationalSettingPanelEx.Controls.Add(this.labelX4);
            this.nationalSettingPanelEx.Controls.Add(this.categoryCodeTextBox);
            this.nationalSettingPanelEx.Controls.Add(this.labelX5);
            this.nationalSettingPanelEx.Controls.Add(this.collectPersonTextBox);
            this.nationalSettingPanelEx.Enabled = false;
            this.nationalSettingPanelEx.Location = new System.Drawing.Point(88, 82);
            this.nationalSettingPanelEx.Name = "nationalSettingPanelEx";
            this.nationalSettingPanelEx.Size = new System.Drawing.Size(410, 58);
            this.nationalSettingPanelEx.TabIndex = 4;
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.Transparent;
            this.labelX2.Location = new System.Drawing.Point(12, 148);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(70, 22);
            this.labelX2.TabIndex = 5;
            this.labelX2.Text = "保存路径：";
            // 
            // outPathTextBox
            // 
            this.outPathTextBox.Location = new System.Drawing.Point(88, 149);
            this.outPathTextBox.Name = "outPathTextBox";
            this.outPathTextBox.ReadOnly = true;
            this.outPathTextBox.Size = new System.Drawing.Size(320, 21);
            this.outPathTextBox.TabIndex = 6;
            // 
            // outPathButton
            // 
            this.outPathButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.outPathButton.Location = new System.Drawing.Point(414, 148);
            this.outPathButton.Name = "outPathButton";
            this.outPathButton.Size = new System.Drawing.Size(40, 23);
            this.outPathButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.outPathButton.TabIndex = 7;
            this.outPathButton.Text = "...";
            this.outPathButton.Click += new System.EventHandler(this.outPathButton_Click);
            // 
            // openOutPathButton
            // 
            this.openOutPathButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.openOutPathButton.Location = new System.Drawing.Point(458, 148);
            this.openOutPathButton.Name = "openOutPathButton";
            this.openOutPathButton.Size = new System.Drawing.Size(40, 23);
            this.openOutPathButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.openOutPathButton.TabIndex = 8;
            this.openOutPathButton.Text = "打开";
            this.openOutPathButton.Click += new System.EventHandler(this.openOutPathButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelX1);
            this.groupBox1.Controls.Add(this.outPutTypePanel);
            this.groupBox1.Controls.Add(this.labelX6);
            this.groupBox1.Controls.Add(this.panelEx1);
            this.groupBox1.Controls.Add(this.nationalSettingPanelEx);
            this.groupBox1.Controls.Add(this.labelX2);
            this.groupBox1.Controls.Add(this.outPathTextBox);
            this.groupBox1.Controls.Add(this.outPathButton);
            this.groupBox1.Controls.Add(this.openOutPathButton);
            this.groupBox1.Location = new System.Drawing.Point(12, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(510, 182);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "输出设置";
            // 
            // rectifyCheckBox
            // 
            this.rectifyCheckBox.AutoSize = true;
            this.rectifyCheckBox.Location = new System.Drawing.Point(14, 200);
            this.rectifyCheckBox.Name = "rectifyCheckBox";
            this.rectifyCheckBox.Size = new System.Drawing.Size(72, 16);
            this.rectifyCheckBox.TabIndex = 1;
            this.rectifyCheckBox.Text = "坐标纠偏";
            this.rectifyCheckBox.CheckedChanged += new System.EventHandler(this.rectifyCheckBox_CheckedChanged);
            // 
            // infoButtonX
            // 
            this.infoButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.infoButtonX.Location = new System.Drawing.Point(96, 196);
            this.infoButtonX.Name = "infoButtonX";
            this.infoButtonX.Size = new System.Drawing.Size(22, 22);
            this.infoButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.infoButtonX.TabIndex = 2;
            this.infoButtonX.Text = "?";
            this.infoButtonX.Click += new System.EventHandler(this.infoButtonX_Click);
            // 
            // GCJ02ToWGSRadio
            // 
            this.GCJ02ToWGSRadio.BackColor = System.Drawing.Color.Transparent;
            this.GCJ02ToWGSRadio.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.GCJ02ToWGSRadio.Enabled = false;
            this.GCJ02ToWGSRadio.Location = new System.Drawing.Point(4, 2);
            this.GCJ02ToWGSRadio.Name = "GCJ02ToWGSRadio";
            this.GCJ02ToWGSRadio.Size = new System.Drawing.Size(160, 22);
            this.GCJ02ToWGSRadio.TabIndex = 0;
            this.GCJ02ToWGSRadio.Text = "GCJ-02 转 WGS84";
            // 
            // GCJ02ToBD09Radio
            // 
            this.GCJ02ToBD09Radio.BackColor = System.Drawing.Color.Transparent;
            this.GCJ02ToBD09Radio.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.GCJ02ToBD09Radio.Enabled = false;
            this.GCJ02ToBD09Radio.Location = new System.Drawing.Point(170, 2);
            this.GCJ02ToBD09Radio.Name = "GCJ02ToBD09Radio";
            this.GCJ02ToBD09Radio.Size = new System.Drawing.Size(160, 22);
            this.GCJ02ToBD09Radio.TabIndex = 1;
            this.GCJ02ToBD09Radio.Text = "GCJ-02 转 BD-09";
            // 
            // BD09ToWGSRadio
            // 
            this.BD09ToWGSRadio.BackColor = System.Drawing.Color.Transparent;
            this.BD09ToWGSRadio.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.BD09ToWGSRadio.Enabled = false;
            this.BD09ToWGSRadio.Location = new System.Drawing.Point(4, 26);
            this.BD09ToWGSRadio.Name = "BD09ToWGSRadio";
            this.BD09ToWGSRadio.Size = new System.Drawing.Size(160, 22);
            this.BD09ToWGSRadio.TabIndex = 2;
            this.BD09ToWGSRadio.Text = "BD-09 转 WGS84";
            // 
            // BD09ToGCJ02Radio
            // 
            this.BD09ToGCJ02Radio.BackColor = System.Drawing.Color.Transparent;
            this.BD09ToGCJ02Radio.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.BD09ToGCJ02Radio.Enabled = false;
            this.BD09ToGCJ02Radio.Location = new System.Drawing.Point(170, 26);
            this.BD09ToGCJ02Radio.Name = "BD09ToGCJ02Radio";
            this.BD09ToGCJ02Radio.Size = new System.Drawing.Size(160, 22);
            this.BD09ToGCJ02Radio.TabIndex = 3;
            this.BD09ToGCJ02Radio.Text = "BD-09 转 GCJ-02";
            // 
            // WGSToGCJ02Radio
            // 
            this.WGSToGCJ02Radio.BackColor = System.Drawing.Color.Transparent;
            this.WGSToGCJ02Radio.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.WGSToGCJ02Radio.Enabled = false;
            this.WGSToGCJ02Radio.Location = new System.Drawing.Point(4, 50);
            this.WGSToGCJ02Radio.Name = "WGSToGCJ02Radio";
            this.WGSToGCJ02Radio.Size = new System.Drawing.Size(160, 22);
            this.WGSToGCJ02Radio.TabIndex = 4;
            this.WGSToGCJ02Radio.Text = "WGS84 转 GCJ-02";
            // 
            // WGSToBD09Radio
            // 
            this.WGSToBD09Radio.BackColor = System.Drawing.Color.Transparent;
            this.WGSToBD09Radio.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.WGSToBD09Radio.Enabled = false;
            this.WGSToBD09Radio.Location = new System.Drawing.Point(170, 50);
            this.WGSToBD09Radio.Name = "WGSToBD09Radio";
            this.WGSToBD09Radio.Size = new System.Drawing.Size(160, 22);
            this.WGSToBD09Radio.TabIndex = 5;
            this.WGSToBD09Radio.Text = "WGS84 转 BD-09";
            // 
            // rectifyPanelEx
            // 
            this.rectifyPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.rectifyPanelEx.Controls.Add(this.GCJ02ToWGSRadio);
            this.rectifyPanelEx.Controls.Add(this.GCJ02ToBD09Radio);
            this.rectifyPanelEx.Controls.Add(this.BD09ToWGSRadio);
            this.rectifyPanelEx.Controls.Add(this.BD09ToGCJ02Radio);
            this.rectifyPanelEx.Controls.Add(this.WGSToGCJ02Radio);
            this.rectifyPanelEx.Controls.Add(this.WGSToBD09Radio);
            this.rectifyPanelEx.Enabled = false;
            this.rectifyPanelEx.Location = new System.Drawing.Point(100, 222);
            this.rectifyPanelEx.Name = "rectifyPanelEx";
            this.rectifyPanelEx.Size = new System.Drawing.Size(340, 76);
            this.rectifyPanelEx.TabIndex = 3;
            // 
            // projTransformCheckBox
            // 
            this.projTransformCheckBox.AutoSize = true;
            this.projTransformCheckBox.Location = new System.Drawing.Point(14, 308);
            this.projTransformCheckBox.Name = "projTransformCheckBox";
            this.projTransformCheckBox.Size = new System.Drawing.Size(84, 16);
            this.projTransformCheckBox.TabIndex = 4;
            this.projTransformCheckBox.Text = "坐标系转换";
            this.projTransformCheckBox.CheckedChanged += new System.EventHandler(this.projTransformCheckBox_CheckedChanged);
            // 
            // labelItem2
            // 
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.Text = "常用坐标系";
            // 
            // inPrjCGCS2000
            // 
            this.inPrjCGCS2000.Name = "inPrjCGCS2000";
            this.inPrjCGCS2000.Text = "CGCS2000";
            this.inPrjCGCS2000.Click += new System.EventHandler(this.inPrjCGCS2000_Click);
            // 
            // inPrjWGS84
            // 
            this.inPrjWGS84.Name = "inPrjWGS84";
            this.inPrjWGS84.Text = "WGS84";
            this.inPrjWGS84.Click += new System.EventHandler(this.inPrjWGS84_Click);
            // 
            // inPrjXian80
            // 
            this.inPrjXian80.Name = "inPrjXian80";
            this.inPrjXian80.Text = "西安80";
            this.inPrjXian80.Click += new System.EventHandler(this.inPrjXian80_Click);
            // 
            // inPrjBeijing54
            // 
            this.inPrjBeijing54.Name = "inPrjBeijing54";
            this.inPrjBeijing54.Text = "北京54";
            this.inPrjBeijing54.Click += new System.EventHandler(this.inPrjBeijing54_Click);
            // 
            // inPrjGoogleMaps
            // 
            this.inPrjGoogleMaps.Name = "inPrjGoogleMaps";
            this.inPrjGoogleMaps.Text = "地图坐标系";
            this.inPrjGoogleMaps.Click += new System.EventHandler(this.inPrjGoogleMaps_Click);
            // 
            // inProjButton
            // 
            this.inProjButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.inProjButton.Location = new System.Drawing.Point(4, 4);
            this.inProjButton.Name = "inProjButton";
            this.inProjButton.Size = new System.Drawing.Size(90, 23);
            this.inProjButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.inProjButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem2,
            this.inPrjCGCS2000,
            this.inPrjWGS84,
            this.inPrjXian80,
            this.inPrjBeijing54,
            this.inPrjGoogleMaps});
            this.inProjButton.TabIndex = 0;
            this.inProjButton.Text = "输入坐标系";
            this.inProjButton.Click += new System.EventHandler(this.inProjButton_Click);
            // 
            // inProjLabel
            // 
            this.inProjLabel.AutoSize = true;
            this.inProjLabel.Location = new System.Drawing.Point(100, 9);
            this.inProjLabel.Name = "inProjLabel";
            this.inProjLabel.Size = new System.Drawing.Size(0, 12);
            this.inProjLabel.TabIndex = 1;
            // 
            // labelItem1
            // 
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "常用坐标系";
            // 
            // outPrjCGCS2000
            // 
            this.outPrjCGCS2000.Name = "outPrjCGCS2000";
            this.outPrjCGCS2000.Text = "CGCS2000";
            this.outPrjCGCS2000.Click += new System.EventHandler(this.outPrjCGCS2000_Click);
            // 
            // outPrjWGS84
            // 
            this.outPrjWGS84.Name = "outPrjWGS84";
            this.outPrjWGS84.Text = "WGS84";
            this.outPrjWGS84.Click += new System.EventHandler(this.outPrjWGS84_Click);
            // 
            // outPrjXian80
            // 
            this.outPrjXian80.Name = "outPrjXian80";
            this.outPrjXian80.Text = "西安80";
            this.outPrjXian80.Click += new System.EventHandler(this.outPrjXian80_Click);
            // 
            // outPrjBeijing54
            // 
            this.outPrjBeijing54.Name = "outPrjBeijing54";
            this.outPrjBeijing54.Text = "北京54";
            this.outPrjBeijing54.Click += new System.EventHandler(this.outPrjBeijing54_Click);
            // 
            // outPrjGoogleMaps
            // 
            this.outPrjGoogleMaps.Name = "outPrjGoogleMaps";
            this.outPrjGoogleMaps.Text = "地图坐标系";
            this.outPrjGoogleMaps.Click += new System.EventHandler(this.outPrjGoogleMaps_Click);
            // 
            // outProjButton
            // 
            this.outProjButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.outProjButton.Location = new System.Drawing.Point(4, 34);
            this.outProjButton.Name = "outProjButton";
            this.outProjButton.Size = new System.Drawing.Size(90, 23);
            this.outProjButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.outProjButton.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1,
            this.outPrjCGCS2000,
            this.outPrjWGS84,
            this.outPrjXian80,
            this.outPrjBeijing54,
            this.outPrjGoogleMaps});
            this.outProjButton.TabIndex = 2;
            this.outProjButton.Text = "输出坐标系";
            this.outProjButton.Click += new System.EventHandler(this.outProjButton_Click);
            // 
            // outProjLabel
            // 
            this.outProjLabel.AutoSize = true;
            this.outProjLabel.Location = new System.Drawing.Point(100, 39);
            this.outProjLabel.Name = "outProjLabel";
            this.outProjLabel.Size = new System.Drawing.Size(0, 12);
            this.outProjLabel.TabIndex = 3;
            // 
            // prjTrasformPanelEx
            // 
            this.prjTrasformPanelEx.CanvasColor = System.Drawing.SystemColors.Control;
            this.prjTrasformPanelEx.Controls.Add(this.inProjButton);
            this.prjTrasformPanelEx.Controls.Add(this.inProjLabel);
            this.prjTrasformPanelEx.Controls.Add(this.outProjButton);
            this.prjTrasformPanelEx.Controls.Add(this.outProjLabel);
            this.prjTrasformPanelEx.Enabled = false;
            this.prjTrasformPanelEx.Location = new System.Drawing.Point(100, 330);
            this.prjTrasformPanelEx.Name = "prjTrasformPanelEx";
            this.prjTrasformPanelEx.Size = new System.Drawing.Size(420, 62);
            this.prjTrasformPanelEx.TabIndex = 5;
            // 
            // logTextBox
            // 
            this.logTextBox.Location = new System.Drawing.Point(12, 400);
            this.logTextBox.Multiline = true;
            this.logTextBox.Name = "logTextBox";
            this.logTextBox.ReadOnly = true;
            this.logTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.logTextBox.Size = new System.Drawing.Size(510, 90);
            this.logTextBox.TabIndex = 6;
            // 
            // btnOK
            // 
            this.btnOK.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnOK.Location = new System.Drawing.Point(366, 500);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnOK.TabIndex = 7;
            this.btnOK.Text = "导出";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnCancel.Location = new System.Drawing.Point(447, 500);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "关闭";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // highlighter
            // 
            this.highlighter.ContainerControl = this;
            // 
            // ExportFileForm
            // 
            this.ClientSize = new System.Drawing.Size(534, 534);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.rectifyCheckBox);
            this.Controls.Add(this.infoButtonX);
            this.Controls.Add(this.rectifyPanelEx);
            this.Controls.Add(this.projTransformCheckBox);
            this.Controls.Add(this.prjTrasformPanelEx);
            this.Controls.Add(this.logTextBox);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportFileForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "导出数据";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.prjTrasformPanelEx.ResumeLayout(false);
            this.prjTrasformPanelEx.PerformLayout();
            this.outPutTypePanel.ResumeLayout(false);
            this.rectifyPanelEx.ResumeLayout(false);
            this.nationalSettingPanelEx.ResumeLayout(false);
            this.nationalSettingPanelEx.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevComponents.DotNetBar.ButtonX btnCancel;
        private DevComponents.DotNetBar.ButtonX btnOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevComponents.DotNetBar.Validator.Highlighter highlighter;
        private System.Windows.Forms.CheckBox projTransformCheckBox;
        private DevComponents.DotNetBar.PanelEx prjTrasformPanelEx;
        private DevComponents.DotNetBar.SuperTooltip superTooltip;
        private DevComponents.DotNetBar.PanelEx outPutTypePanel;
        private DevComponents.DotNetBar.Controls.CheckBoxX KMLRadioButton;
        private DevComponents.DotNetBar.Controls.CheckBoxX excelRadioButton;
        private DevComponents.DotNetBar.ButtonX outPathButton;
        private System.Windows.Forms.TextBox outPathTextBox;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.ButtonX openOutPathButton;
        private DevComponents.DotNetBar.Controls.TextBoxX logTextBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX shpRadioButton;
        private System.Windows.Forms.Label inProjLabel;
        private System.Windows.Forms.Label outProjLabel;
        private DevComponents.DotNetBar.ButtonX outProjButton;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.ButtonItem outPrjCGCS2000;
        private DevComponents.DotNetBar.ButtonItem outPrjWGS84;
        private DevComponents.DotNetBar.ButtonItem outPrjXian80;
        private DevComponents.DotNetBar.ButtonItem outPrjBeijing54;
        private DevComponents.DotNetBar.ButtonItem outPrjGoogleMaps;
        private DevComponents.DotNetBar.ButtonX inProjButton;
        private DevComponents.DotNetBar.LabelItem labelItem2;
        private DevComponents.DotNetBar.ButtonItem inPrjCGCS2000;
        private DevComponents.DotNetBar.ButtonItem inPrjWGS84;
        private DevComponents.DotNetBar.ButtonItem inPrjXian80;
        private DevComponents.DotNetBar.ButtonItem inPrjBeijing54;
        private DevComponents.DotNetBar.ButtonItem inPrjGoogleMaps;
        private DevComponents.DotNetBar.Controls.CheckBoxX GCJ02ToBD09Radio;
        private DevComponents.DotNetBar.Controls.CheckBoxX GCJ02ToWGSRadio;
        private DevComponents.DotNetBar.Controls.CheckBoxX BD09ToGCJ02Radio;
        private DevComponents.DotNetBar.Controls.CheckBoxX WGSToGCJ02Radio;
        private DevComponents.DotNetBar.Controls.CheckBoxX WGSToBD09Radio;
        private DevComponents.DotNetBar.Controls.CheckBoxX BD09ToWGSRadio;
        private System.Windows.Forms.CheckBox rectifyCheckBox;
        private DevComponents.DotNetBar.PanelEx rectifyPanelEx;
        private DevComponents.DotNetBar.Controls.CheckBoxX formatDefaultRadioButton;
        private DevComponents.DotNetBar.Controls.CheckBoxX formatNationalRadioButton;
        private DevComponents.DotNetBar.PanelEx nationalSettingPanelEx;
        private System.Windows.Forms.TextBox categoryTextBox;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX4;
        private System.Windows.Forms.TextBox categoryCodeTextBox;
        private DevComponents.DotNetBar.LabelX labelX5;
        private System.Windows.Forms.TextBox collectPersonTextBox;
        private DevComponents.DotNetBar.ButtonX infoButtonX;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
