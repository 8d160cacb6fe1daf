namespace GalbeRo.UI.MetroForms.Controls
{
    partial class ServicePublishControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.serviceSwitchButton = new DevComponents.DotNetBar.Controls.SwitchButton();
            this.consoleSvcCheckBoxX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.winSvcCheckBoxX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.delWinSvcButtonX = new DevComponents.DotNetBar.ButtonX();
            this.runningPic = new System.Windows.Forms.PictureBox();
            this.progressPic = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.memcacheSwitchButton = new DevComponents.DotNetBar.Controls.SwitchButton();
            this.labelX19 = new DevComponents.DotNetBar.LabelX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.tabControl_PublishType = new System.Windows.Forms.TabControl();
            this.tabItem_AZDBFileSource = new System.Windows.Forms.TabPage();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.tbx_AZDBFile = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.buttonX_BrowserAZDBFile = new DevComponents.DotNetBar.ButtonX();
            this.labelX_AZDBInfo = new DevComponents.DotNetBar.LabelX();
            this.tabItem_OnlineDataSource = new System.Windows.Forms.TabPage();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.buttonX_MapProvider = new DevComponents.DotNetBar.ButtonX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.tbx_LeftBottomX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbx_LeftBottomY = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.tbx_RightTopX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tbx_RightTopY = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.tbx_Levels = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.tabItem_TPKDataSource = new System.Windows.Forms.TabPage();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.tbx_TPKFilePath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btn_SelectTPK = new DevComponents.DotNetBar.ButtonX();
            this.label_TPKInfo = new DevComponents.DotNetBar.LabelX();
            this.tabItem_ArcGISCacheDataSource = new System.Windows.Forms.TabPage();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.tbx_ArcGISCacheConfigXml = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.btn_BroswerArcGISCacheConfigXml = new DevComponents.DotNetBar.ButtonX();
            this.labelX_ArcGISCacheInfo = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.svcNameTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.wmtsCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.agsRestCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tmsCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.googleCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.cmbx_WMTSDPIType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem_OriginDPI = new DevComponents.Editors.ComboItem();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.cmbx_AgsDPIType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem_907 = new DevComponents.Editors.ComboItem();
            this.cbx_RectifyMigration = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cmbox_RectifyMigrationType = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem_RectifyByCenter = new DevComponents.Editors.ComboItem();
            this.publishButton = new DevComponents.DotNetBar.ButtonX();
            this.dataGridView_Services = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.Column_Folder = new System.Windows.Forms.DataGridViewButtonColumn();
            this.Column_OpenLayers = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column_ArcGISJS = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Interface = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Provider = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Type = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Url = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column_Copy = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Column_Browse = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Column_Delete = new System.Windows.Forms.DataGridViewImageColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.在线浏览ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem_AGSJSOverView = new System.Windows.Forms.ToolStripMenuItem();
            this.刷新服务列表ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.复制服务地址ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除服务ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.highlighter = new DevComponents.DotNetBar.Validator.Highlighter();
            ((System.ComponentModel.ISupportInitialize)(this.runningPic)).BeginInit();
            this.tabControl_PublishType.SuspendLayout();
            this.tabItem_AZDBFileSource.SuspendLayout();
            this.tabItem_OnlineDataSource.SuspendLayout();
            this.tabItem_TPKDataSource.SuspendLayout();
            this.tabItem_ArcGISCacheDataSource.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Services)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelX1
            // 
            this.labelX1.Location = new System.Drawing.Point(15, 12);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(70, 22);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "瓦片服务";
            // 
            // serviceSwitchButton
            // 
            this.serviceSwitchButton.Location = new System.Drawing.Point(90, 10);
            this.serviceSwitchButton.Name = "serviceSwitchButton";
            this.serviceSwitchButton.OffText = "已停止";
            this.serviceSwitchButton.OnText = "运行中";
            this.serviceSwitchButton.Size = new System.Drawing.Size(80, 26);
            this.serviceSwitchButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.serviceSwitchButton.TabIndex = 1;
            this.serviceSwitchButton.ValueChanged += new System.EventHandler(this.serviceSwitchButton_ValueChanged);
            this.serviceSwitchButton.Click += new System.EventHandler(this.serviceSwitchButton_Click);
            // 
            // consoleSvcCheckBoxX
            // 
            this.consoleSvcCheckBoxX.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.consoleSvcCheckBoxX.Checked = true;
            this.consoleSvcCheckBoxX.Location = new System.Drawing.Point(185, 12);
            this.consoleSvcCheckBoxX.Name = "consoleSvcCheckBoxX";
            this.consoleSvcCheckBoxX.Size = new System.Drawing.Size(100, 22);
            this.consoleSvcCheckBoxX.TabIndex = 2;
            this.consoleSvcCheckBoxX.Text = "控制台方式";
            // 
            // winSvcCheckBoxX
            // 
            this.winSvcCheckBoxX.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.winSvcCheckBoxX.Location = new System.Drawing.Point(290, 12);
            this.winSvcCheckBoxX.Name = "winSvcCheckBoxX";
            this.winSvcCheckBoxX.Size = new System.Drawing.Size(110, 22);
            this.winSvcCheckBoxX.TabIndex = 3;
            this.winSvcCheckBoxX.Text = "Windows服务";
            // 
            // delWinSvcButtonX
            // 
            this.delWinSvcButtonX.Location = new System.Drawing.Point(405, 10);
            this.delWinSvcButtonX.Name = "delWinSvcButtonX";
            this.delWinSvcButtonX.Size = new System.Drawing.Size(120, 26);
            this.delWinSvcButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.delWinSvcButtonX.TabIndex = 4;
            this.delWinSvcButtonX.Text = "删除Windows服务";
            this.delWinSvcButtonX.Click += new System.EventHandler(this.delWinSvcButtonX_Click);
            // 
            // runningPic
            // 
            this.runningPic.Enabled = false;
            this.runningPic.Location = new System.Drawing.Point(535, 10);
            this.runningPic.Name = "runningPic";
            this.runningPic.Size = new System.Drawing.Size(26, 26);
            this.runningPic.TabIndex = 5;
            this.runningPic.TabStop = false;
            // 
            // progressPic
            // 
            this.progressPic.Location = new System.Drawing.Point(565, 8);
            this.progressPic.Name = "progressPic";
            this.progressPic.Size = new System.Drawing.Size(30, 30);
            this.progressPic.TabIndex = 6;
            this.progressPic.Visible = false;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelButton.Location = new System.Drawing.Point(800, 8);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(85, 28);
            this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "关闭";
            // 
            // labelX2
            // 
            this.labelX2.Location = new System.Drawing.Point(15, 46);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(70, 22);
            this.labelX2.TabIndex = 8;
            this.labelX2.Text = "内存缓存";
            // 
            // memcacheSwitchButton
            // 
            this.memcacheSwitchButton.Enabled = false;
            this.memcacheSwitchButton.Location = new System.Drawing.Point(90, 44);
            this.memcacheSwitchButton.Name = "memcacheSwitchButton";
            this.memcacheSwitchButton.OffText = "关";
            this.memcacheSwitchButton.OnText = "开";
            this.memcacheSwitchButton.Size = new System.Drawing.Size(80, 26);
            this.memcacheSwitchButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.memcacheSwitchButton.TabIndex = 9;
            this.memcacheSwitchButton.Click += new System.EventHandler(this.memcacheSwitchButton_Click);
            // 
            // labelX19
            // 
            this.labelX19.Location = new System.Drawing.Point(185, 46);
            this.labelX19.Name = "labelX19";
            this.labelX19.Size = new System.Drawing.Size(300, 22);
            this.labelX19.TabIndex = 10;
            // 
            // labelX11
            // 
            this.labelX11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelX11.Location = new System.Drawing.Point(490, 46);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(395, 22);
            this.labelX11.TabIndex = 11;
            this.labelX11.Text = "服务目前未运行";
            // 
            // tabControl_PublishType
            // 
            this.tabControl_PublishType.Controls.Add(this.tabItem_AZDBFileSource);
            this.tabControl_PublishType.Controls.Add(this.tabItem_OnlineDataSource);
            this.tabControl_PublishType.Controls.Add(this.tabItem_TPKDataSource);
            this.tabControl_PublishType.Controls.Add(this.tabItem_ArcGISCacheDataSource);
            this.tabControl_PublishType.Location = new System.Drawing.Point(15, 80);
            this.tabControl_PublishType.Name = "tabControl_PublishType";
            this.tabControl_PublishType.SelectedIndex = 0;
            this.tabControl_PublishType.Size = new System.Drawing.Size(540, 170);
            this.tabControl_PublishType.TabIndex = 12;
            // 
            // tabItem_AZDBFileSource
            // 
            this.tabItem_AZDBFileSource.Controls.Add(this.labelX3);
            this.tabItem_AZDBFileSource.Controls.Add(this.tbx_AZDBFile);
            this.tabItem_AZDBFileSource.Controls.Add(this.buttonX_BrowserAZDBFile);
            this.tabItem_AZDBFileSource.Controls.Add(this.labelX_AZDBInfo);
            this.tabItem_AZDBFileSource.Location = new System.Drawing.Point(4, 22);
            this.tabItem_AZDBFileSource.Name = "tabItem_AZDBFileSource";
            this.tabItem_AZDBFileSource.Size = new System.Drawing.Size(532, 144);
            this.tabItem_AZDBFileSource.TabIndex = 0;
            this.tabItem_AZDBFileSource.Text = "瓦片文件(azdb)";
            this.tabItem_AZDBFileSource.UseVisualStyleBackColor = true;
            // 
            // labelX3
            // 
            this.labelX3.Location = new System.Drawing.Point(10, 15);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(65, 22);
            this.labelX3.TabIndex = 0;
            this.labelX3.Text = "瓦片文件";
            // 
            // tbx_AZDBFile
            // 
            this.tbx_AZDBFile.Location = new System.Drawing.Point(80, 14);
            this.tbx_AZDBFile.Name = "tbx_AZDBFile";
            this.tbx_AZDBFile.ReadOnly = true;
            this.tbx_AZDBFile.Size = new System.Drawing.Size(350, 22);
            this.tbx_AZDBFile.TabIndex = 1;
            // 
            // buttonX_BrowserAZDBFile
            // 
            this.buttonX_BrowserAZDBFile.Location = new System.Drawing.Point(440, 12);
            this.buttonX_BrowserAZDBFile.Name = "buttonX_BrowserAZDBFile";
            this.buttonX_BrowserAZDBFile.Size = new System.Drawing.Size(80, 26);
            this.buttonX_BrowserAZDBFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX_BrowserAZDBFile.TabIndex = 2;
            this.buttonX_BrowserAZDBFile.Text = "浏览...";
            this.buttonX_BrowserAZDBFile.Click += new System.EventHandler(this.buttonX_BrowserAZDBFile_Click);
            // 
            // labelX_AZDBInfo
            // 
            this.labelX_AZDBInfo.Location = new System.Drawing.Point(10, 48);
            this.labelX_AZDBInfo.Name = "labelX_AZDBInfo";
            this.labelX_AZDBInfo.Size = new System.Drawing.Size(510, 80);
            this.labelX_AZDBInfo.TabIndex = 3;
            this.labelX_AZDBInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelX_AZDBInfo.WordWrap = true;
            // 
            // tabItem_OnlineDataSource
            // 
            this.tabItem_OnlineDataSource.Controls.Add(this.labelX4);
            this.tabItem_OnlineDataSource.Controls.Add(this.buttonX_MapProvider);
            this.tabItem_OnlineDataSource.Controls.Add(this.labelX5);
            this.tabItem_OnlineDataSource.Controls.Add(this.tbx_LeftBottomX);
            this.tabItem_OnlineDataSource.Controls.Add(this.tbx_LeftBottomY);
            this.tabItem_OnlineDataSource.Controls.Add(this.labelX6);
            this.tabItem_OnlineDataSource.Controls.Add(this.tbx_RightTopX);
            this.tabItem_OnlineDataSource.Controls.Add(this.tbx_RightTopY);
            this.tabItem_OnlineDataSource.Controls.Add(this.labelX7);
            this.tabItem_OnlineDataSource.Controls.Add(this.tbx_Levels);
            this.tabItem_OnlineDataSource.Location = new System.Drawing.Point(4, 22);
            this.tabItem_OnlineDataSource.Name = "tabItem_OnlineDataSource";
            this.tabItem_OnlineDataSource.Size = new System.Drawing.Size(532, 144);
            this.tabItem_OnlineDataSource.TabIndex = 1;
            this.tabItem_OnlineDataSource.Text = "在线地图";
            this.tabItem_OnlineDataSource.UseVisualStyleBackColor = true;
            // 
            // labelX4
            // 
            this.labelX4.Location = new System.Drawing.Point(10, 15);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(65, 22);
            this.labelX4.TabIndex = 0;
            this.labelX4.Text = "地图源";
            // 
            // buttonX_MapProvider
            // 
            this.buttonX_MapProvider.Location = new System.Drawing.Point(80, 12);
            this.buttonX_MapProvider.Name = "buttonX_MapProvider";
            this.buttonX_MapProvider.Size = new System.Drawing.Size(250, 26);
            this.buttonX_MapProvider.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX_MapProvider.TabIndex = 1;
            this.buttonX_MapProvider.Text = "选择地图源";
            // 
            // labelX5
            // 
            this.labelX5.Location = new System.Drawing.Point(10, 48);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(65, 22);
            this.labelX5.TabIndex = 2;
            this.labelX5.Text = "左下角";
            // 
            // tbx_LeftBottomX
            // 
            this.tbx_LeftBottomX.Location = new System.Drawing.Point(80, 47);
            this.tbx_LeftBottomX.Name = "tbx_LeftBottomX";
            this.tbx_LeftBottomX.Size = new System.Drawing.Size(120, 22);
            this.tbx_LeftBottomX.TabIndex = 3;
            // 
            // tbx_LeftBottomY
            // 
            this.tbx_LeftBottomY.Location = new System.Drawing.Point(210, 47);
            this.tbx_LeftBottomY.Name = "tbx_LeftBottomY";
            this.tbx_LeftBottomY.Size = new System.Drawing.Size(120, 22);
            this.tbx_LeftBottomY.TabIndex = 4;
            // 
            // labelX6
            // 
            this.labelX6.Location = new System.Drawing.Point(10, 78);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(65, 22);
            this.labelX6.TabIndex = 5;
            this.labelX6.Text = "右上角";
            // 
            // tbx_RightTopX
            // 
            this.tbx_RightTopX.Location = new System.Drawing.Point(80, 77);
            this.tbx_RightTopX.Name = "tbx_RightTopX";
            this.tbx_RightTopX.Size = new System.Drawing.Size(120, 22);
            this.tbx_RightTopX.TabIndex = 6;
            // 
            // tbx_RightTopY
            // 
            this.tbx_RightTopY.Location = new System.Drawing.Point(210, 77);
            this.tbx_RightTopY.Name = "tbx_RightTopY";
            this.tbx_RightTopY.Size = new System.Drawing.Size(120, 22);
            this.tbx_RightTopY.TabIndex = 7;
            // 
            // labelX7
            // 
            this.labelX7.Location = new System.Drawing.Point(10, 108);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(65, 22);
            this.labelX7.TabIndex = 8;
            this.labelX7.Text = "层级";
            // 
            // tbx_Levels
            // 
            this.tbx_Levels.Location = new System.Drawing.Point(80, 107);
            this.tbx_Levels.Name = "tbx_Levels";
            this.tbx_Levels.Size = new System.Drawing.Size(440, 22);
            this.tbx_Levels.TabIndex = 9;
            // 
            // tabItem_TPKDataSource
            // 
            this.tabItem_TPKDataSource.Controls.Add(this.labelX8);
            this.tabItem_TPKDataSource.Controls.Add(this.tbx_TPKFilePath);
            this.tabItem_TPKDataSource.Controls.Add(this.btn_SelectTPK);
            this.tabItem_TPKDataSource.Controls.Add(this.label_TPKInfo);
            this.tabItem_TPKDataSource.Location = new System.Drawing.Point(4, 22);
            this.tabItem_TPKDataSource.Name = "tabItem_TPKDataSource";
            this.tabItem_TPKDataSource.Size = new System.Drawing.Size(532, 144);
            this.tabItem_TPKDataSource.TabIndex = 2;
            this.tabItem_TPKDataSource.Text = "瓦片包(tpk)";
            this.tabItem_TPKDataSource.UseVisualStyleBackColor = true;
            // 
            // labelX8
            // 
            this.labelX8.Location = new System.Drawing.Point(10, 15);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(65, 22);
            this.labelX8.TabIndex = 0;
            this.labelX8.Text = "瓦片包";
            // 
            // tbx_TPKFilePath
            // 
            this.tbx_TPKFilePath.Location = new System.Drawing.Point(80, 14);
            this.tbx_TPKFilePath.Name = "tbx_TPKFilePath";
            this.tbx_TPKFilePath.ReadOnly = true;
            this.tbx_TPKFilePath.Size = new System.Drawing.Size(350, 22);
            this.tbx_TPKFilePath.TabIndex = 1;
            // 
            // btn_SelectTPK
            // 
            this.btn_SelectTPK.Location = new System.Drawing.Point(440, 12);
            this.btn_SelectTPK.Name = "btn_SelectTPK";
            this.btn_SelectTPK.Size = new System.Drawing.Size(80, 26);
            this.btn_SelectTPK.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btn_SelectTPK.TabIndex = 2;
            this.btn_SelectTPK.Text = "浏览...";
            this.btn_SelectTPK.Click += new System.EventHandler(this.btn_SelectTPK_Click);
            // 
            // label_TPKInfo
            // 
            this.label_TPKInfo.Location = new System.Drawing.Point(10, 48);
            this.label_TPKInfo.Name = "label_TPKInfo";
            this.label_TPKInfo.Size = new System.Drawing.Size(510, 80);
            this.label_TPKInfo.TabIndex = 3;
            this.label_TPKInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.label_TPKInfo.WordWrap = true;
            // 
            // tabItem_ArcGISCacheDataSource
            // 
            this.tabItem_ArcGISCacheDataSource.Controls.Add(this.labelX9);
            this.tabItem_ArcGISCacheDataSource.Controls.Add(this.tbx_ArcGISCacheConfigXml);
            this.tabItem_ArcGISCacheDataSource.Controls.Add(this.btn_BroswerArcGISCacheConfigXml);
            this.tabItem_ArcGISCacheDataSource.Controls.Add(this.labelX_ArcGISCacheInfo);
            this.tabItem_ArcGISCacheDataSource.Location = new System.Drawing.Point(4, 22);
            this.tabItem_ArcGISCacheDataSource.Name = "tabItem_ArcGISCacheDataSource";
            this.tabItem_ArcGISCacheDataSource.Size = new System.Drawing.Size(532, 144);
            this.tabItem_ArcGISCacheDataSource.TabIndex = 3;
            this.tabItem_ArcGISCacheDataSource.Text = "ArcGIS缓存";
            this.tabItem_ArcGISCacheDataSource.UseVisualStyleBackColor = true;
            // 
            // labelX9
            // 
            this.labelX9.Location = new System.Drawing.Point(10, 15);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(65, 22);
            this.labelX9.TabIndex = 0;
            this.labelX9.Text = "Config.xml";
            // 
            // tbx_ArcGISCacheConfigXml
            // 
            this.tbx_ArcGISCacheConfigXml.Location = new System.Drawing.Point(80, 14);
            this.tbx_ArcGISCacheConfigXml.Name = "tbx_ArcGISCacheConfigXml";
            this.tbx_ArcGISCacheConfigXml.ReadOnly = true;
            this.tbx_ArcGISCacheConfigXml.Size = new System.Drawing.Size(350, 22);
            this.tbx_ArcGISCacheConfigXml.TabIndex = 1;
            // 
            // btn_BroswerArcGISCacheConfigXml
            // 
            this.btn_BroswerArcGISCacheConfigXml.Location = new System.Drawing.Point(440, 12);
            this.btn_BroswerArcGISCacheConfigXml.Name = "btn_BroswerArcGISCacheConfigXml";
            this.btn_BroswerArcGISCacheConfigXml.Size = new System.Drawing.Size(80, 26);
            this.btn_BroswerArcGISCacheConfigXml.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btn_BroswerArcGISCacheConfigXml.TabIndex = 2;
            this.btn_BroswerArcGISCacheConfigXml.Text = "浏览...";
            this.btn_BroswerArcGISCacheConfigXml.Click += new System.EventHandler(this.btn_BroswerArcGISCacheConfigXml_Click);
            // 
            // labelX_ArcGISCacheInfo
            // 
            this.labelX_ArcGISCacheInfo.Location = new System.Drawing.Point(10, 48);
            this.labelX_ArcGISCacheInfo.Name = "labelX_ArcGISCacheInfo";
            this.labelX_ArcGISCacheInfo.Size = new System.Drawing.Size(510, 80);
            this.labelX_ArcGISCacheInfo.TabIndex = 3;
            this.labelX_ArcGISCacheInfo.TextLineAlignment = System.Drawing.StringAlignment.Near;
            this.labelX_ArcGISCacheInfo.WordWrap = true;
            // 
            // labelX10
            // 
            this.labelX10.Location = new System.Drawing.Point(570, 82);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(70, 22);
            this.labelX10.TabIndex = 13;
            this.labelX10.Text = "服务名";
            // 
            // svcNameTextBox
            // 
            this.svcNameTextBox.Location = new System.Drawing.Point(650, 81);
            this.svcNameTextBox.Name = "svcNameTextBox";
            this.svcNameTextBox.Size = new System.Drawing.Size(235, 22);
            this.svcNameTextBox.TabIndex = 14;
            // 
            // wmtsCheckBox
            // 
            this.wmtsCheckBox.Checked = true;
            this.wmtsCheckBox.Location = new System.Drawing.Point(570, 110);
            this.wmtsCheckBox.Name = "wmtsCheckBox";
            this.wmtsCheckBox.Size = new System.Drawing.Size(70, 22);
            this.wmtsCheckBox.TabIndex = 15;
            this.wmtsCheckBox.Text = "WMTS";
            // 
            // agsRestCheckBox
            // 
            this.agsRestCheckBox.Checked = true;
            this.agsRestCheckBox.Location = new System.Drawing.Point(640, 110);
            this.agsRestCheckBox.Name = "agsRestCheckBox";
            this.agsRestCheckBox.Size = new System.Drawing.Size(100, 22);
            this.agsRestCheckBox.TabIndex = 16;
            this.agsRestCheckBox.Text = "ArcGIS REST";
            // 
            // tmsCheckBox
            // 
            this.tmsCheckBox.Checked = true;
            this.tmsCheckBox.Location = new System.Drawing.Point(745, 110);
            this.tmsCheckBox.Name = "tmsCheckBox";
            this.tmsCheckBox.Size = new System.Drawing.Size(55, 22);
            this.tmsCheckBox.TabIndex = 17;
            this.tmsCheckBox.Text = "TMS";
            // 
            // googleCheckBox
            // 
            this.googleCheckBox.Checked = true;
            this.googleCheckBox.Location = new System.Drawing.Point(805, 110);
            this.googleCheckBox.Name = "googleCheckBox";
            this.googleCheckBox.Size = new System.Drawing.Size(80, 22);
            this.googleCheckBox.TabIndex = 18;
            this.googleCheckBox.Text = "Google";
            // 
            // labelX12
            // 
            this.labelX12.Location = new System.Drawing.Point(570, 140);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(75, 22);
            this.labelX12.TabIndex = 19;
            this.labelX12.Text = "WMTS DPI";
            // 
            // cmbx_WMTSDPIType
            // 
            this.cmbx_WMTSDPIType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbx_WMTSDPIType.Items.AddRange(new object[] {
            new DevComponents.Editors.ComboItem { Text = "OGC标准(0.28mm像素，90.7dpi)" },
            this.comboItem_OriginDPI});
            this.cmbx_WMTSDPIType.Location = new System.Drawing.Point(650, 139);
            this.cmbx_WMTSDPIType.Name = "cmbx_WMTSDPIType";
            this.cmbx_WMTSDPIType.Size = new System.Drawing.Size(235, 22);
            this.cmbx_WMTSDPIType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbx_WMTSDPIType.TabIndex = 20;
            // 
            // comboItem_OriginDPI
            // 
            this.comboItem_OriginDPI.Text = "原始DPI";
            // 
            // labelX13
            // 
            this.labelX13.Location = new System.Drawing.Point(570, 168);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(75, 22);
            this.labelX13.TabIndex = 21;
            this.labelX13.Text = "ArcGIS DPI";
            // 
            // cmbx_AgsDPIType
            // 
            this.cmbx_AgsDPIType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbx_AgsDPIType.Items.AddRange(new object[] {
            new DevComponents.Editors.ComboItem { Text = "96dpi" },
            this.comboItem_907});
            this.cmbx_AgsDPIType.Location = new System.Drawing.Point(650, 167);
            this.cmbx_AgsDPIType.Name = "cmbx_AgsDPIType";
            this.cmbx_AgsDPIType.Size = new System.Drawing.Size(235, 22);
            this.cmbx_AgsDPIType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbx_AgsDPIType.TabIndex = 22;
            // 
            // comboItem_907
            // 
            this.comboItem_907.Text = "90.7dpi";
            // 
            // cbx_RectifyMigration
            // 
            this.cbx_RectifyMigration.Location = new System.Drawing.Point(570, 196);
            this.cbx_RectifyMigration.Name = "cbx_RectifyMigration";
            this.cbx_RectifyMigration.Size = new System.Drawing.Size(75, 22);
            this.cbx_RectifyMigration.TabIndex = 23;
            this.cbx_RectifyMigration.Text = "纠偏";
            // 
            // cmbox_RectifyMigrationType
            // 
            this.cmbox_RectifyMigrationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbox_RectifyMigrationType.Items.AddRange(new object[] {
            new DevComponents.Editors.ComboItem { Text = "以左上角为起点" },
            this.comboItem_RectifyByCenter});
            this.cmbox_RectifyMigrationType.Location = new System.Drawing.Point(650, 195);
            this.cmbox_RectifyMigrationType.Name = "cmbox_RectifyMigrationType";
            this.cmbox_RectifyMigrationType.Size = new System.Drawing.Size(235, 22);
            this.cmbox_RectifyMigrationType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cmbox_RectifyMigrationType.TabIndex = 24;
            // 
            // comboItem_RectifyByCenter
            // 
            this.comboItem_RectifyByCenter.Text = "以中心点为起点";
            // 
            // publishButton
            // 
            this.publishButton.Location = new System.Drawing.Point(785, 222);
            this.publishButton.Name = "publishButton";
            this.publishButton.Size = new System.Drawing.Size(100, 28);
            this.publishButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.publishButton.TabIndex = 25;
            this.publishButton.Text = "发布服务";
            this.publishButton.Click += new System.EventHandler(this.publishButton_Click);
            // 
            // dataGridView_Services
            // 
            this.dataGridView_Services.AllowUserToAddRows = false;
            this.dataGridView_Services.AllowUserToDeleteRows = false;
            this.dataGridView_Services.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView_Services.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView_Services.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_Services.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column_Folder,
            this.Column_OpenLayers,
            this.Column_ArcGISJS,
            this.Column_Name,
            this.Column_Interface,
            this.Column_Provider,
            this.Column_Type,
            this.Column_Url,
            this.Column_Copy,
            this.Column_Browse,
            this.Column_Delete});
            this.dataGridView_Services.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView_Services.Location = new System.Drawing.Point(15, 260);
            this.dataGridView_Services.MultiSelect = false;
            this.dataGridView_Services.Name = "dataGridView_Services";
            this.dataGridView_Services.ReadOnly = true;
            this.dataGridView_Services.RowHeadersVisible = false;
            this.dataGridView_Services.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_Services.Size = new System.Drawing.Size(870, 370);
            this.dataGridView_Services.TabIndex = 26;
            this.dataGridView_Services.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_Services_CellClick);
            this.dataGridView_Services.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView_Services_CellMouseDown);
            // 
            // Column_Folder
            // 
            this.Column_Folder.HeaderText = "目录";
            this.Column_Folder.Name = "Column_Folder";
            this.Column_Folder.ReadOnly = true;
            this.Column_Folder.Text = "打开";
            this.Column_Folder.UseColumnTextForButtonValue = true;
            this.Column_Folder.Width = 50;
            // 
            // Column_OpenLayers
            // 
            this.Column_OpenLayers.HeaderText = "OpenLayers";
            this.Column_OpenLayers.Name = "Column_OpenLayers";
            this.Column_OpenLayers.ReadOnly = true;
            this.Column_OpenLayers.Width = 75;
            // 
            // Column_ArcGISJS
            // 
            this.Column_ArcGISJS.HeaderText = "ArcGIS JS";
            this.Column_ArcGISJS.Name = "Column_ArcGISJS";
            this.Column_ArcGISJS.ReadOnly = true;
            this.Column_ArcGISJS.Width = 65;
            // 
            // Column_Name
            // 
            this.Column_Name.HeaderText = "服务名";
            this.Column_Name.Name = "Column_Name";
            this.Column_Name.ReadOnly = true;
            // 
            // Column_Interface
            // 
            this.Column_Interface.HeaderText = "接口";
            this.Column_Interface.Name = "Column_Interface";
            this.Column_Interface.ReadOnly = true;
            this.Column_Interface.Width = 70;
            // 
            // Column_Provider
            // 
            this.Column_Provider.HeaderText = "数据源";
            this.Column_Provider.Name = "Column_Provider";
            this.Column_Provider.ReadOnly = true;
            // 
            // Column_Type
            // 
            this.Column_Type.HeaderText = "类型";
            this.Column_Type.Name = "Column_Type";
            this.Column_Type.ReadOnly = true;
            this.Column_Type.Width = 60;
            // 
            // Column_Url
            // 
            this.Column_Url.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Column_Url.HeaderText = "地址";
            this.Column_Url.Name = "Column_Url";
            this.Column_Url.ReadOnly = true;
            // 
            // Column_Copy
            // 
            this.Column_Copy.HeaderText = "复制地址";
            this.Column_Copy.Name = "Column_Copy";
            this.Column_Copy.ReadOnly = true;
            this.Column_Copy.Width = 60;
            // 
            // Column_Browse
            // 
            this.Column_Browse.HeaderText = "浏览";
            this.Column_Browse.Name = "Column_Browse";
            this.Column_Browse.ReadOnly = true;
            this.Column_Browse.Width = 60;
            // 
            // Column_Delete
            // 
            this.Column_Delete.HeaderText = "删除";
            this.Column_Delete.Name = "Column_Delete";
            this.Column_Delete.ReadOnly = true;
            this.Column_Delete.Width = 45;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.在线浏览ToolStripMenuItem,
            this.toolStripMenuItem_AGSJSOverView,
            this.刷新服务列表ToolStripMenuItem,
            this.复制服务地址ToolStripMenuItem,
            this.删除服务ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(181, 114);
            // 
            // 在线浏览ToolStripMenuItem
            // 
            this.在线浏览ToolStripMenuItem.Name = "在线浏览ToolStripMenuItem";
            this.在线浏览ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.在线浏览ToolStripMenuItem.Text = "OpenLayers浏览";
            this.在线浏览ToolStripMenuItem.Click += new System.EventHandler(this.在线浏览ToolStripMenuItem_Click);
            // 
            // toolStripMenuItem_AGSJSOverView
            // 
            this.toolStripMenuItem_AGSJSOverView.Name = "toolStripMenuItem_AGSJSOverView";
            this.toolStripMenuItem_AGSJSOverView.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItem_AGSJSOverView.Text = "ArcGIS JS浏览";
            this.toolStripMenuItem_AGSJSOverView.Click += new System.EventHandler(this.toolStripMenuItem_AGSJSOverView_Click);
            // 
            // 刷新服务列表ToolStripMenuItem
            // 
            this.刷新服务列表ToolStripMenuItem.Name = "刷新服务列表ToolStripMenuItem";
            this.刷新服务列表ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.刷新服务列表ToolStripMenuItem.Text = "刷新服务列表";
            this.刷新服务列表ToolStripMenuItem.Click += new System.EventHandler(this.刷新服务列表ToolStripMenuItem_Click);
            // 
            // 复制服务地址ToolStripMenuItem
            // 
            this.复制服务地址ToolStripMenuItem.Name = "复制服务地址ToolStripMenuItem";
            this.复制服务地址ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.复制服务地址ToolStripMenuItem.Text = "复制服务地址";
            this.复制服务地址ToolStripMenuItem.Click += new System.EventHandler(this.复制服务地址ToolStripMenuItem_Click);
            // 
            // 删除服务ToolStripMenuItem
            // 
            this.删除服务ToolStripMenuItem.Name = "删除服务ToolStripMenuItem";
            this.删除服务ToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.删除服务ToolStripMenuItem.Text = "删除服务";
            this.删除服务ToolStripMenuItem.Click += new System.EventHandler(this.删除服务ToolStripMenuItem_Click);
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.timer_Tick);
            // 
            // highlighter
            // 
            this.highlighter.ContainerControl = this;
            // 
            // ServicePublishControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.serviceSwitchButton);
            this.Controls.Add(this.consoleSvcCheckBoxX);
            this.Controls.Add(this.winSvcCheckBoxX);
            this.Controls.Add(this.delWinSvcButtonX);
            this.Controls.Add(this.runningPic);
            this.Controls.Add(this.progressPic);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.memcacheSwitchButton);
            this.Controls.Add(this.labelX19);
            this.Controls.Add(this.labelX11);
            this.Controls.Add(this.tabControl_PublishType);
            this.Controls.Add(this.labelX10);
            this.Controls.Add(this.svcNameTextBox);
            this.Controls.Add(this.wmtsCheckBox);
            this.Controls.Add(this.agsRestCheckBox);
            this.Controls.Add(this.tmsCheckBox);
            this.Controls.Add(this.googleCheckBox);
            this.Controls.Add(this.labelX12);
            this.Controls.Add(this.cmbx_WMTSDPIType);
            this.Controls.Add(this.labelX13);
            this.Controls.Add(this.cmbx_AgsDPIType);
            this.Controls.Add(this.cbx_RectifyMigration);
            this.Controls.Add(this.cmbox_RectifyMigrationType);
            this.Controls.Add(this.publishButton);
            this.Controls.Add(this.dataGridView_Services);
            this.Name = "ServicePublishControl";
            this.Size = new System.Drawing.Size(900, 645);
            this.Load += new System.EventHandler(this.ServicePublishControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.runningPic)).EndInit();
            this.tabControl_PublishType.ResumeLayout(false);
            this.tabItem_AZDBFileSource.ResumeLayout(false);
            this.tabItem_OnlineDataSource.ResumeLayout(false);
            this.tabItem_TPKDataSource.ResumeLayout(false);
            this.tabItem_ArcGISCacheDataSource.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_Services)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.SwitchButton serviceSwitchButton;
        private DevComponents.DotNetBar.Controls.CheckBoxX consoleSvcCheckBoxX;
        private DevComponents.DotNetBar.Controls.CheckBoxX winSvcCheckBoxX;
        private DevComponents.DotNetBar.ButtonX delWinSvcButtonX;
        private System.Windows.Forms.PictureBox runningPic;
        private DevComponents.DotNetBar.Controls.CircularProgress progressPic;
        private DevComponents.DotNetBar.ButtonX cancelButton;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.Controls.SwitchButton memcacheSwitchButton;
        private DevComponents.DotNetBar.LabelX labelX19;
        private DevComponents.DotNetBar.LabelX labelX11;
        private System.Windows.Forms.TabControl tabControl_PublishType;
        private System.Windows.Forms.TabPage tabItem_AZDBFileSource;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.Controls.TextBoxX tbx_AZDBFile;
        private DevComponents.DotNetBar.ButtonX buttonX_BrowserAZDBFile;
        private DevComponents.DotNetBar.LabelX labelX_AZDBInfo;
        private System.Windows.Forms.TabPage tabItem_OnlineDataSource;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.ButtonX buttonX_MapProvider;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.TextBoxX tbx_LeftBottomX;
        private DevComponents.DotNetBar.Controls.TextBoxX tbx_LeftBottomY;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.Controls.TextBoxX tbx_RightTopX;
        private DevComponents.DotNetBar.Controls.TextBoxX tbx_RightTopY;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.Controls.TextBoxX tbx_Levels;
        private System.Windows.Forms.TabPage tabItem_TPKDataSource;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.Controls.TextBoxX tbx_TPKFilePath;
        private DevComponents.DotNetBar.ButtonX btn_SelectTPK;
        private DevComponents.DotNetBar.LabelX label_TPKInfo;
        private System.Windows.Forms.TabPage tabItem_ArcGISCacheDataSource;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.Controls.TextBoxX tbx_ArcGISCacheConfigXml;
        private DevComponents.DotNetBar.ButtonX btn_BroswerArcGISCacheConfigXml;
        private DevComponents.DotNetBar.LabelX labelX_ArcGISCacheInfo;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.Controls.TextBoxX svcNameTextBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX wmtsCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX agsRestCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX tmsCheckBox;
        private DevComponents.DotNetBar.Controls.CheckBoxX googleCheckBox;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbx_WMTSDPIType;
        private DevComponents.Editors.ComboItem comboItem_OriginDPI;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbx_AgsDPIType;
        private DevComponents.Editors.ComboItem comboItem_907;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbx_RectifyMigration;
        private DevComponents.DotNetBar.Controls.ComboBoxEx cmbox_RectifyMigrationType;
        private DevComponents.Editors.ComboItem comboItem_RectifyByCenter;
        private DevComponents.DotNetBar.ButtonX publishButton;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridView_Services;
        private System.Windows.Forms.DataGridViewButtonColumn Column_Folder;
        private System.Windows.Forms.DataGridViewImageColumn Column_OpenLayers;
        private System.Windows.Forms.DataGridViewImageColumn Column_ArcGISJS;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Name;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Interface;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Provider;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Type;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column_Url;
        private System.Windows.Forms.DataGridViewLinkColumn Column_Copy;
        private System.Windows.Forms.DataGridViewLinkColumn Column_Browse;
        private System.Windows.Forms.DataGridViewImageColumn Column_Delete;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 在线浏览ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem_AGSJSOverView;
        private System.Windows.Forms.ToolStripMenuItem 刷新服务列表ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 复制服务地址ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除服务ToolStripMenuItem;
        private System.Windows.Forms.Timer timer;
        private DevComponents.DotNetBar.Validator.Highlighter highlighter;
    }
}
