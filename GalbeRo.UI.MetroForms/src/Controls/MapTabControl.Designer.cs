namespace GalbeRo.UI.MetroForms.Controls
{
    partial class MapTabControl
    {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapTabControl));
            this.superTooltip = new DevComponents.DotNetBar.SuperTooltip();
            this.barGpx = new DevComponents.DotNetBar.ButtonItem();
            this.expandableSplitter1 = new DevComponents.DotNetBar.ExpandableSplitter();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.closeLayerPanelButtonX = new DevComponents.DotNetBar.ButtonX();
            this.infoButtonX = new DevComponents.DotNetBar.ButtonX();
            this.clearAllButtonX = new DevComponents.DotNetBar.ButtonX();
            this.openReadFileFormButtonX = new DevComponents.DotNetBar.ButtonX();
            this.layersControlTree = new DevComponents.AdvTree.AdvTree();
            this.node4 = new DevComponents.AdvTree.Node();
            this.elementStyle5 = new DevComponents.DotNetBar.ElementStyle();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle3 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle4 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle2 = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyle6 = new DevComponents.DotNetBar.ElementStyle();
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            this.gpbx_SelectKMLPolygon = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cbx_SelectKML = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.btn_cancelDownlodByKML = new DevComponents.DotNetBar.ButtonX();
            this.btn_DonwoadByKML = new DevComponents.DotNetBar.ButtonX();
            this.updateGoogleSatVersionButton = new DevComponents.DotNetBar.ButtonX();
            this.googleStreetVersionComboBoxEx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem1 = new DevComponents.Editors.ComboItem();
            this.comboItem2 = new DevComponents.Editors.ComboItem();
            this.comboItem3 = new DevComponents.Editors.ComboItem();
            this.comboItem4 = new DevComponents.Editors.ComboItem();
            this.googleSatVersionComboBoxEx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.googleVersionSwitchButton = new DevComponents.DotNetBar.Controls.SwitchButton();
            this.historyMapGroupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.progressPic = new System.Windows.Forms.PictureBox();
            this.highlighter = new DevComponents.DotNetBar.Validator.Highlighter();
            this.poiKeywordTextBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.barDrawGrid = new DevComponents.DotNetBar.SwitchButtonItem();
            this.barDrawLine = new DevComponents.DotNetBar.ButtonItem();
            this.barAddPin = new DevComponents.DotNetBar.ButtonItem();
            this.barReadFile = new DevComponents.DotNetBar.ButtonItem();
            this.barLayerControl = new DevComponents.DotNetBar.ButtonItem();
            this.barPOIDownload = new DevComponents.DotNetBar.ButtonItem();
            this.barGE = new DevComponents.DotNetBar.ButtonItem();
            this.barCordsRectify = new DevComponents.DotNetBar.ButtonItem();
            this.barProject = new DevComponents.DotNetBar.ButtonItem();
            this.barBuildOverview = new DevComponents.DotNetBar.ButtonItem();
            this.barServicePublish = new DevComponents.DotNetBar.ButtonItem();
            this.barHotText = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem9 = new DevComponents.DotNetBar.ButtonItem();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.cityChangeGroupPanel = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.cityChangeComboBoxEx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.comboItem5 = new DevComponents.Editors.ComboItem();
            this.comboItem6 = new DevComponents.Editors.ComboItem();
            this.comboItem7 = new DevComponents.Editors.ComboItem();
            this.comboItem8 = new DevComponents.Editors.ComboItem();
            this.refreshButtonX = new DevComponents.DotNetBar.ButtonX();
            this.zoomOutButtonX = new DevComponents.DotNetBar.ButtonX();
            this.zoomInButtonX = new DevComponents.DotNetBar.ButtonX();
            this.expandableSplitter2 = new DevComponents.DotNetBar.ExpandableSplitter();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.poiQueryButtonX = new DevComponents.DotNetBar.ButtonX();
            this.poiRectifyTypeLabel = new System.Windows.Forms.Label();
            this.useBaiduPoiCheckBoxX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.useTencentPoiCheckBoxX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.poiClearButtonX = new DevComponents.DotNetBar.ButtonX();
            this.poiStopQueryButtonX = new DevComponents.DotNetBar.ButtonX();
            this.panel2 = new System.Windows.Forms.Panel();
            this.poiQueryWaitPic = new System.Windows.Forms.PictureBox();
            this.poiResultDataGridViewX = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AddressColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TelColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CategoryColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.poiResultSearchTextBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.poiResultSearchButtonX = new DevComponents.DotNetBar.ButtonX();
            this.poiExportButtonX = new DevComponents.DotNetBar.ButtonX();
            this.poiInfoLabel = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.layerStyleGroupBox = new System.Windows.Forms.GroupBox();
            this.closePoiPanelButtonX = new DevComponents.DotNetBar.ButtonX();
            this.poiFilterCheckBoxX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.markerStyleComboBoxEx = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.label9 = new System.Windows.Forms.Label();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.poiQueryTypeComboBox = new System.Windows.Forms.ComboBox();
            this.administrativeDivisionPanel = new System.Windows.Forms.Panel();
            this.administrativeDivisionComboBox1 = new System.Windows.Forms.ComboBox();
            this.administrativeDivisionComboBox0 = new System.Windows.Forms.ComboBox();
            this.administrativeDivisionComboBox2 = new System.Windows.Forms.ComboBox();
            this.fullExtentButtonX = new DevComponents.DotNetBar.ButtonX();
            this.panButtonX = new DevComponents.DotNetBar.ButtonX();
            this.clearButtonX = new DevComponents.DotNetBar.ButtonX();
            this.expandablePanel2 = new DevComponents.DotNetBar.ExpandablePanel();
            this.superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
            this.superTabControlPanel3 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.dispSheetLineNameCheckBoxX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.sheetLineDownloadComboBox = new System.Windows.Forms.ComboBox();
            this.useSheetLineDownloadCheckBoxX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.regionDownloadPanel = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.CBX_AdministrativeDivision0 = new System.Windows.Forms.ComboBox();
            this.CBX_AdministrativeDivision1 = new System.Windows.Forms.ComboBox();
            this.CBX_AdministrativeDivision2 = new System.Windows.Forms.ComboBox();
            this.kmlDownloadButtonX = new DevComponents.DotNetBar.ButtonX();
            this.polyDownloadButtonX = new DevComponents.DotNetBar.ButtonX();
            this.rectDownloadButtonX = new DevComponents.DotNetBar.ButtonX();
            this.superTabItem3 = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel4 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.cordsRectifyButtonX = new DevComponents.DotNetBar.ButtonX();
            this.currentLatlngButtonX = new DevComponents.DotNetBar.ButtonX();
            this.rectifyAboutButtonX = new DevComponents.DotNetBar.ButtonX();
            this.rectifyButtonX = new DevComponents.DotNetBar.ButtonX();
            this.rectifyRestultGotoButtonX = new DevComponents.DotNetBar.ButtonX();
            this.rectifyGotoButtonX = new DevComponents.DotNetBar.ButtonX();
            this.label7 = new System.Windows.Forms.Label();
            this.rectifyResultTextBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.latText = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lngText = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.WGS84ToGCJ02CheckBoxX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.GCJ02ToWGS84CheckBoxX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.superTabItem4 = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.queryResultList = new System.Windows.Forms.ListBox();
            this.queryBySouSouButton = new DevComponents.DotNetBar.ButtonX();
            this.queryText = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.superTabItem2 = new DevComponents.DotNetBar.SuperTabItem();
            this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
            this.copyCurrentLaLngButtonX = new DevComponents.DotNetBar.ButtonX();
            this.addressTextBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.queryAddressButtonX = new DevComponents.DotNetBar.ButtonX();
            this.currentLatLonButton = new DevComponents.DotNetBar.ButtonX();
            this.latlngFormatChange = new DevComponents.DotNetBar.ButtonX();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.gotoButton = new DevComponents.DotNetBar.ButtonX();
            this.latCurrentText = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.lngCurrentText = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.superTabItem1 = new DevComponents.DotNetBar.SuperTabItem();
            this.gMapControl = new GalbeRo.WindowsForms.GalbeRoControl();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layersControlTree)).BeginInit();
            this.gpbx_SelectKMLPolygon.SuspendLayout();
            this.historyMapGroupPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.cityChangeGroupPanel.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.poiQueryWaitPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.poiResultDataGridViewX)).BeginInit();
            this.panel1.SuspendLayout();
            this.layerStyleGroupBox.SuspendLayout();
            this.administrativeDivisionPanel.SuspendLayout();
            this.expandablePanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).BeginInit();
            this.superTabControl1.SuspendLayout();
            this.superTabControlPanel3.SuspendLayout();
            this.regionDownloadPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.superTabControlPanel4.SuspendLayout();
            this.superTabControlPanel2.SuspendLayout();
            this.superTabControlPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // superTooltip
            // 
            this.superTooltip.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Gray);
            this.superTooltip.ShowTooltipImmediately = true;
            this.superTooltip.TooltipDuration = 0;
            // 
            // barGpx
            // 
            this.barGpx.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.barGpx.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.barGpx.Name = "barGpx";
            this.barGpx.Symbol = "\uF05B";
            this.barGpx.SymbolSize = 12F;
            this.barGpx.Text = "读取GPX";
            this.barGpx.Tooltip = "支持读取GPX文件的路线（Route）和轨迹（Track）信息";
            this.barGpx.Click += new System.EventHandler(this.toolbarGpx_Click);
            // 
            // expandableSplitter1
            // 
            this.expandableSplitter1.BackColor = System.Drawing.Color.RoyalBlue;
            this.expandableSplitter1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(64)))), ((int)(((byte)(109)))));
            this.expandableSplitter1.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter1.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter1.ExpandableControl = this.panelEx1;
            this.expandableSplitter1.Expanded = false;
            this.expandableSplitter1.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            this.expandableSplitter1.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.ExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.expandableSplitter1.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.ForeColor = System.Drawing.Color.Black;
            this.expandableSplitter1.GripDarkColor = System.Drawing.SystemColors.ControlText;
            this.expandableSplitter1.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.expandableSplitter1.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter1.HotBackColor = System.Drawing.Color.RoyalBlue;
            this.expandableSplitter1.HotBackColor2 = System.Drawing.Color.DodgerBlue;
            this.expandableSplitter1.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter1.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter1.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            this.expandableSplitter1.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.expandableSplitter1.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter1.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            this.expandableSplitter1.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter1.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.expandableSplitter1.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter1.Location = new System.Drawing.Point(0, 0);
            this.expandableSplitter1.Name = "expandableSplitter1";
            this.expandableSplitter1.Size = new System.Drawing.Size(10, 440);
            this.expandableSplitter1.TabIndex = 47;
            this.expandableSplitter1.TabStop = false;
            this.expandableSplitter1.Visible = false;
            // 
            // panelEx1
            // 
            this.panelEx1.Controls.Add(this.closeLayerPanelButtonX);
            this.panelEx1.Controls.Add(this.infoButtonX);
            this.panelEx1.Controls.Add(this.clearAllButtonX);
            this.panelEx1.Controls.Add(this.openReadFileFormButtonX);
            this.panelEx1.Controls.Add(this.layersControlTree);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(170, 440);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.Color = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelEx1.Style.BackColor2.Color = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelEx1.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.Style.WordWrap = true;
            this.panelEx1.TabIndex = 46;
            this.panelEx1.Visible = false;
            // 
            // closeLayerPanelButtonX
            // 
            this.closeLayerPanelButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.closeLayerPanelButtonX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.closeLayerPanelButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.closeLayerPanelButtonX.Location = new System.Drawing.Point(146, 8);
            this.closeLayerPanelButtonX.Name = "closeLayerPanelButtonX";
            this.closeLayerPanelButtonX.Size = new System.Drawing.Size(21, 23);
            this.closeLayerPanelButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.closeLayerPanelButtonX.Symbol = "\uF060";
            this.closeLayerPanelButtonX.SymbolSize = 13F;
            this.closeLayerPanelButtonX.TabIndex = 6;
            this.closeLayerPanelButtonX.Tooltip = "关闭";
            this.closeLayerPanelButtonX.Click += new System.EventHandler(this.closeLayerPanelButtonX_Click);
            // 
            // infoButtonX
            // 
            this.infoButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.infoButtonX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.infoButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.infoButtonX.Location = new System.Drawing.Point(123, 8);
            this.infoButtonX.Name = "infoButtonX";
            this.infoButtonX.Size = new System.Drawing.Size(21, 23);
            this.infoButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.infoButtonX.Symbol = "\uF128";
            this.infoButtonX.SymbolSize = 13F;
            this.infoButtonX.TabIndex = 5;
            this.infoButtonX.Tooltip = "查看操作说明";
            this.infoButtonX.Click += new System.EventHandler(this.infoButtonX_Click);
            // 
            // clearAllButtonX
            // 
            this.clearAllButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.clearAllButtonX.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.clearAllButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.clearAllButtonX.Location = new System.Drawing.Point(100, 8);
            this.clearAllButtonX.Name = "clearAllButtonX";
            this.clearAllButtonX.Size = new System.Drawing.Size(21, 23);
            this.clearAllButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.clearAllButtonX.Symbol = "\uF00D";
            this.clearAllButtonX.SymbolSize = 13F;
            this.clearAllButtonX.TabIndex = 4;
            this.clearAllButtonX.Tooltip = "删除所有图层";
            this.clearAllButtonX.Click += new System.EventHandler(this.clearAllButtonX_Click);
            // 
            // openReadFileFormButtonX
            // 
            this.openReadFileFormButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.openReadFileFormButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.openReadFileFormButtonX.Location = new System.Drawing.Point(5, 8);
            this.openReadFileFormButtonX.Name = "openReadFileFormButtonX";
            this.openReadFileFormButtonX.Size = new System.Drawing.Size(93, 23);
            this.openReadFileFormButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.openReadFileFormButtonX.Symbol = "\uF07C";
            this.openReadFileFormButtonX.SymbolSize = 13F;
            this.openReadFileFormButtonX.TabIndex = 3;
            this.openReadFileFormButtonX.Text = "读取文件";
            this.openReadFileFormButtonX.Click += new System.EventHandler(this.openReadFileFormButtonX_Click);
            // 
            // layersControlTree
            // 
            this.layersControlTree.AllowDrop = true;
            this.layersControlTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.layersControlTree.BackColor = System.Drawing.SystemColors.Window;
            this.layersControlTree.BackgroundStyle.BackColor = System.Drawing.Color.White;
            this.layersControlTree.BackgroundStyle.BackColor2 = System.Drawing.Color.MintCream;
            this.layersControlTree.BackgroundStyle.BackColorGradientAngle = 90;
            this.layersControlTree.BackgroundStyle.Class = "TreeBorderKey";
            this.layersControlTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.layersControlTree.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
            this.layersControlTree.ExpandWidth = 14;
            this.layersControlTree.Location = new System.Drawing.Point(0, 37);
            this.layersControlTree.Name = "layersControlTree";
            this.layersControlTree.Nodes.AddRange(new DevComponents.AdvTree.Node[] {
            this.node4});
            this.layersControlTree.NodesConnector = this.nodeConnector1;
            this.layersControlTree.NodeStyle = this.elementStyle3;
            this.layersControlTree.NodeStyleSelected = this.elementStyle1;
            this.layersControlTree.PathSeparator = ";";
            this.layersControlTree.Size = new System.Drawing.Size(170, 403);
            this.layersControlTree.Styles.Add(this.elementStyle3);
            this.layersControlTree.Styles.Add(this.elementStyle4);
            this.layersControlTree.Styles.Add(this.elementStyle1);
            this.layersControlTree.Styles.Add(this.elementStyle2);
            this.layersControlTree.Styles.Add(this.elementStyle5);
            this.layersControlTree.Styles.Add(this.elementStyle6);
            this.layersControlTree.TabIndex = 2;
            this.layersControlTree.Text = "advTree3";
            // 
            // node4
            // 
            this.node4.Expanded = true;
            this.node4.ExpandVisibility = DevComponents.AdvTree.eNodeExpandVisibility.Hidden;
            this.node4.FullRowBackground = true;
            this.node4.Name = "node4";
            this.node4.Selectable = false;
            this.node4.Style = this.elementStyle5;
            this.node4.Text = "图层控制";
            // 
            // elementStyle5
            // 
            this.elementStyle5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.elementStyle5.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(224)))), ((int)(((byte)(252)))));
            this.elementStyle5.BackColorGradientAngle = 90;
            this.elementStyle5.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle5.BorderBottomWidth = 1;
            this.elementStyle5.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle5.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle5.BorderLeftWidth = 1;
            this.elementStyle5.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle5.BorderRightWidth = 1;
            this.elementStyle5.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle5.BorderTopWidth = 1;
            this.elementStyle5.CornerDiameter = 4;
            this.elementStyle5.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle5.Description = "BlueLight";
            this.elementStyle5.Name = "elementStyle5";
            this.elementStyle5.PaddingBottom = 1;
            this.elementStyle5.PaddingLeft = 1;
            this.elementStyle5.PaddingRight = 1;
            this.elementStyle5.PaddingTop = 1;
            this.elementStyle5.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(84)))), ((int)(((byte)(115)))));
            // 
            // nodeConnector1
            // 
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle3
            // 
            this.elementStyle3.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle3.Name = "elementStyle3";
            this.elementStyle3.TextColor = System.Drawing.SystemColors.ControlText;
            // 
            // elementStyle1
            // 
            this.elementStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.elementStyle1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(224)))), ((int)(((byte)(252)))));
            this.elementStyle1.BackColorGradientAngle = 90;
            this.elementStyle1.BorderColor = System.Drawing.Color.Transparent;
            this.elementStyle1.CornerDiameter = 4;
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Description = "BlueLight";
            this.elementStyle1.Name = "elementStyle1";
            this.elementStyle1.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(84)))), ((int)(((byte)(115)))));
            // 
            // elementStyle4
            // 
            this.elementStyle4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(168)))), ((int)(((byte)(215)))), ((int)(((byte)(255)))));
            this.elementStyle4.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(57)))), ((int)(((byte)(160)))), ((int)(((byte)(255)))));
            this.elementStyle4.BackColorGradientAngle = 90;
            this.elementStyle4.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle4.BorderBottomWidth = 1;
            this.elementStyle4.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(105)))), ((int)(((byte)(140)))));
            this.elementStyle4.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle4.Description = "Blue";
            this.elementStyle4.Name = "elementStyle4";
            this.elementStyle4.PaddingBottom = 1;
            this.elementStyle4.PaddingLeft = 1;
            this.elementStyle4.PaddingRight = 1;
            this.elementStyle4.PaddingTop = 1;
            this.elementStyle4.TextColor = System.Drawing.Color.Black;
            // 
            // elementStyle2
            // 
            this.elementStyle2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(233)))), ((int)(((byte)(217)))));
            this.elementStyle2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(246)))), ((int)(((byte)(176)))), ((int)(((byte)(120)))));
            this.elementStyle2.BackColorGradientAngle = 90;
            this.elementStyle2.BorderColor = System.Drawing.Color.Transparent;
            this.elementStyle2.CornerDiameter = 4;
            this.elementStyle2.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle2.Description = "Orange";
            this.elementStyle2.Name = "elementStyle2";
            this.elementStyle2.PaddingBottom = 1;
            this.elementStyle2.PaddingLeft = 1;
            this.elementStyle2.PaddingRight = 1;
            this.elementStyle2.PaddingTop = 1;
            this.elementStyle2.TextColor = System.Drawing.Color.Black;
            // 
            // elementStyle6
            // 
            this.elementStyle6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(236)))), ((int)(((byte)(240)))));
            this.elementStyle6.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(188)))), ((int)(((byte)(202)))));
            this.elementStyle6.BackColorGradientAngle = 90;
            this.elementStyle6.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle6.BorderBottomWidth = 1;
            this.elementStyle6.BorderColor = System.Drawing.Color.DarkGray;
            this.elementStyle6.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle6.BorderLeftWidth = 1;
            this.elementStyle6.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle6.BorderRightWidth = 1;
            this.elementStyle6.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.elementStyle6.BorderTopWidth = 1;
            this.elementStyle6.CornerDiameter = 4;
            this.elementStyle6.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle6.Description = "Teal";
            this.elementStyle6.Name = "elementStyle6";
            this.elementStyle6.PaddingBottom = 1;
            this.elementStyle6.PaddingLeft = 1;
            this.elementStyle6.PaddingRight = 1;
            this.elementStyle6.PaddingTop = 1;
            this.elementStyle6.TextColor = System.Drawing.Color.Black;
            // 
            // controlContainerItem1
            // 
            this.controlContainerItem1.AllowItemResize = true;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            // 
            // gpbx_SelectKMLPolygon
            // 
            this.gpbx_SelectKMLPolygon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gpbx_SelectKMLPolygon.BackColor = System.Drawing.Color.LightGray;
            this.gpbx_SelectKMLPolygon.CanvasColor = System.Drawing.SystemColors.ButtonHighlight;
            this.gpbx_SelectKMLPolygon.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.gpbx_SelectKMLPolygon.Controls.Add(this.cbx_SelectKML);
            this.gpbx_SelectKMLPolygon.Controls.Add(this.btn_cancelDownlodByKML);
            this.gpbx_SelectKMLPolygon.Controls.Add(this.btn_DonwoadByKML);
            this.gpbx_SelectKMLPolygon.DisabledBackColor = System.Drawing.Color.Empty;
            this.gpbx_SelectKMLPolygon.Location = new System.Drawing.Point(562, 14);
            this.gpbx_SelectKMLPolygon.Name = "gpbx_SelectKMLPolygon";
            this.gpbx_SelectKMLPolygon.Size = new System.Drawing.Size(286, 55);
            this.gpbx_SelectKMLPolygon.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.gpbx_SelectKMLPolygon.Style.BackColorGradientAngle = 90;
            this.gpbx_SelectKMLPolygon.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.gpbx_SelectKMLPolygon.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpbx_SelectKMLPolygon.Style.BorderBottomWidth = 1;
            this.gpbx_SelectKMLPolygon.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.gpbx_SelectKMLPolygon.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpbx_SelectKMLPolygon.Style.BorderLeftWidth = 1;
            this.gpbx_SelectKMLPolygon.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpbx_SelectKMLPolygon.Style.BorderRightWidth = 1;
            this.gpbx_SelectKMLPolygon.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.gpbx_SelectKMLPolygon.Style.BorderTopWidth = 1;
            this.gpbx_SelectKMLPolygon.Style.CornerDiameter = 4;
            this.gpbx_SelectKMLPolygon.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.gpbx_SelectKMLPolygon.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.gpbx_SelectKMLPolygon.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.gpbx_SelectKMLPolygon.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.gpbx_SelectKMLPolygon.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpbx_SelectKMLPolygon.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.gpbx_SelectKMLPolygon.TabIndex = 4;
            this.gpbx_SelectKMLPolygon.Text = "选择Kml多边形下载";
            this.gpbx_SelectKMLPolygon.Visible = false;
            // 
            // cbx_SelectKML
            // 
            this.cbx_SelectKML.DisplayMember = "Text";
            this.cbx_SelectKML.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cbx_SelectKML.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbx_SelectKML.FormattingEnabled = true;
            this.cbx_SelectKML.ItemHeight = 15;
            this.cbx_SelectKML.Location = new System.Drawing.Point(8, 4);
            this.cbx_SelectKML.Name = "cbx_SelectKML";
            this.cbx_SelectKML.Size = new System.Drawing.Size(161, 21);
            this.cbx_SelectKML.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.cbx_SelectKML.TabIndex = 4;
            this.cbx_SelectKML.SelectedIndexChanged += new System.EventHandler(this.cbx_SelectKML_SelectedIndexChanged);
            // 
            // btn_cancelDownlodByKML
            // 
            this.btn_cancelDownlodByKML.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_cancelDownlodByKML.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btn_cancelDownlodByKML.Location = new System.Drawing.Point(231, 4);
            this.btn_cancelDownlodByKML.Name = "btn_cancelDownlodByKML";
            this.btn_cancelDownlodByKML.Size = new System.Drawing.Size(43, 23);
            this.btn_cancelDownlodByKML.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btn_cancelDownlodByKML.TabIndex = 3;
            this.btn_cancelDownlodByKML.Text = "关闭";
            this.btn_cancelDownlodByKML.Click += new System.EventHandler(this.btn_cancelDownlodByKML_Click);
            // 
            // btn_DonwoadByKML
            // 
            this.btn_DonwoadByKML.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btn_DonwoadByKML.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.btn_DonwoadByKML.Location = new System.Drawing.Point(182, 4);
            this.btn_DonwoadByKML.Name = "btn_DonwoadByKML";
            this.btn_DonwoadByKML.Size = new System.Drawing.Size(43, 23);
            this.btn_DonwoadByKML.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.btn_DonwoadByKML.TabIndex = 2;
            this.btn_DonwoadByKML.Text = "下载";
            this.btn_DonwoadByKML.Click += new System.EventHandler(this.btn_DonwoadByKML_Click);
            // 
            // updateGoogleSatVersionButton
            // 
            this.updateGoogleSatVersionButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.updateGoogleSatVersionButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.updateGoogleSatVersionButton.Enabled = false;
            this.updateGoogleSatVersionButton.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.updateGoogleSatVersionButton.Location = new System.Drawing.Point(53, 3);
            this.updateGoogleSatVersionButton.Name = "updateGoogleSatVersionButton";
            this.updateGoogleSatVersionButton.Size = new System.Drawing.Size(60, 22);
            this.updateGoogleSatVersionButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.updateGoogleSatVersionButton.TabIndex = 41;
            this.updateGoogleSatVersionButton.Text = "更新版本";
            this.updateGoogleSatVersionButton.Tooltip = "查找该区域的历史版本";
            this.updateGoogleSatVersionButton.Click += new System.EventHandler(this.updateGoogleSatVersionButton_Click);
            // 
            // googleStreetVersionComboBoxEx
            // 
            this.googleStreetVersionComboBoxEx.DisplayMember = "Text";
            this.googleStreetVersionComboBoxEx.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.googleStreetVersionComboBoxEx.Enabled = false;
            this.googleStreetVersionComboBoxEx.FormattingEnabled = true;
            this.googleStreetVersionComboBoxEx.ItemHeight = 16;
            this.googleStreetVersionComboBoxEx.Items.AddRange(new object[] {
            this.comboItem1,
            this.comboItem2,
            this.comboItem3,
            this.comboItem4});
            this.googleStreetVersionComboBoxEx.Location = new System.Drawing.Point(119, 3);
            this.googleStreetVersionComboBoxEx.Name = "googleStreetVersionComboBoxEx";
            this.googleStreetVersionComboBoxEx.Size = new System.Drawing.Size(78, 22);
            this.googleStreetVersionComboBoxEx.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.googleStreetVersionComboBoxEx.TabIndex = 42;
            this.googleStreetVersionComboBoxEx.Text = "210000000";
            this.googleStreetVersionComboBoxEx.Visible = false;
            this.googleStreetVersionComboBoxEx.SelectedIndexChanged += new System.EventHandler(this.googleStreetVersionComboBoxEx_SelectedIndexChanged);
            // 
            // comboItem1
            // 
            this.comboItem1.Text = "210000000";
            // 
            // comboItem2
            // 
            this.comboItem2.Text = "179000000";
            // 
            // comboItem3
            // 
            this.comboItem3.Text = "178000000";
            // 
            // comboItem4
            // 
            this.comboItem4.Text = "177000000";
            // 
            // googleSatVersionComboBoxEx
            // 
            this.googleSatVersionComboBoxEx.DisplayMember = "Text";
            this.googleSatVersionComboBoxEx.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.googleSatVersionComboBoxEx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.googleSatVersionComboBoxEx.Enabled = false;
            this.googleSatVersionComboBoxEx.FormattingEnabled = true;
            this.googleSatVersionComboBoxEx.ItemHeight = 16;
            this.googleSatVersionComboBoxEx.Location = new System.Drawing.Point(119, 3);
            this.googleSatVersionComboBoxEx.Name = "googleSatVersionComboBoxEx";
            this.googleSatVersionComboBoxEx.Size = new System.Drawing.Size(75, 22);
            this.googleSatVersionComboBoxEx.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.googleSatVersionComboBoxEx.TabIndex = 43;
            this.googleSatVersionComboBoxEx.SelectedIndexChanged += new System.EventHandler(this.googleSatVersionComboBoxEx_SelectedIndexChanged);
            // 
            // googleVersionSwitchButton
            // 
            this.googleVersionSwitchButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.googleVersionSwitchButton.Font = new System.Drawing.Font("宋体", 9F);
            this.googleVersionSwitchButton.Location = new System.Drawing.Point(4, 3);
            this.googleVersionSwitchButton.Name = "googleVersionSwitchButton";
            this.googleVersionSwitchButton.OffText = "否";
            this.googleVersionSwitchButton.OnText = "是";
            this.googleVersionSwitchButton.Size = new System.Drawing.Size(44, 22);
            this.googleVersionSwitchButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.googleVersionSwitchButton.SwitchBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.googleVersionSwitchButton.SwitchBorderColor = System.Drawing.Color.Gray;
            this.googleVersionSwitchButton.SwitchWidth = 22;
            this.googleVersionSwitchButton.TabIndex = 44;
            this.googleVersionSwitchButton.ValueChanged += new System.EventHandler(this.googleVersionSwitchButton_ValueChanged);
            // 
            // historyMapGroupPanel
            // 
            this.historyMapGroupPanel.BackColor = System.Drawing.Color.LightGray;
            this.historyMapGroupPanel.CanvasColor = System.Drawing.SystemColors.ButtonHighlight;
            this.historyMapGroupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.historyMapGroupPanel.Controls.Add(this.progressPic);
            this.historyMapGroupPanel.Controls.Add(this.googleVersionSwitchButton);
            this.historyMapGroupPanel.Controls.Add(this.googleSatVersionComboBoxEx);
            this.historyMapGroupPanel.Controls.Add(this.googleStreetVersionComboBoxEx);
            this.historyMapGroupPanel.Controls.Add(this.updateGoogleSatVersionButton);
            this.historyMapGroupPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.historyMapGroupPanel.Location = new System.Drawing.Point(199, 13);
            this.historyMapGroupPanel.Name = "historyMapGroupPanel";
            this.historyMapGroupPanel.Size = new System.Drawing.Size(235, 55);
            this.historyMapGroupPanel.Style.BackColor = System.Drawing.Color.White;
            this.historyMapGroupPanel.Style.BackColor2 = System.Drawing.Color.White;
            this.historyMapGroupPanel.Style.BackColorGradientAngle = 90;
            this.historyMapGroupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.historyMapGroupPanel.Style.BorderBottomWidth = 1;
            this.historyMapGroupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.historyMapGroupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.historyMapGroupPanel.Style.BorderLeftWidth = 1;
            this.historyMapGroupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.historyMapGroupPanel.Style.BorderRightWidth = 1;
            this.historyMapGroupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.historyMapGroupPanel.Style.BorderTopWidth = 1;
            this.historyMapGroupPanel.Style.CornerDiameter = 4;
            this.historyMapGroupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.historyMapGroupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.historyMapGroupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.historyMapGroupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.historyMapGroupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.historyMapGroupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.historyMapGroupPanel.TabIndex = 41;
            this.historyMapGroupPanel.Text = "查看历史地图";
            this.historyMapGroupPanel.Visible = false;
            // 
            // progressPic
            // 
            this.progressPic.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.progressPic.Image = global::GalbeRo.UI.MetroForms.Properties.Resources.progress;
            this.progressPic.Location = new System.Drawing.Point(200, -3);
            this.progressPic.Name = "progressPic";
            this.progressPic.Size = new System.Drawing.Size(28, 28);
            this.progressPic.TabIndex = 45;
            this.progressPic.TabStop = false;
            this.progressPic.Visible = false;
            // 
            // highlighter
            // 
            this.highlighter.ContainerControl = this;
            // 
            // poiKeywordTextBoxX
            // 
            this.poiKeywordTextBoxX.AcceptsTab = true;
            this.poiKeywordTextBoxX.BackColor = System.Drawing.Color.White;
            this.poiKeywordTextBoxX.Border.Class = "TextBoxBorder";
            this.poiKeywordTextBoxX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.poiKeywordTextBoxX.DisabledBackColor = System.Drawing.Color.White;
            this.poiKeywordTextBoxX.Font = new System.Drawing.Font("宋体", 9F);
            this.poiKeywordTextBoxX.ForeColor = System.Drawing.Color.Black;
            this.poiKeywordTextBoxX.Location = new System.Drawing.Point(58, 46);
            this.poiKeywordTextBoxX.Name = "poiKeywordTextBoxX";
            this.poiKeywordTextBoxX.Size = new System.Drawing.Size(94, 21);
            this.poiKeywordTextBoxX.TabIndex = 1;
            this.poiKeywordTextBoxX.Text = "地铁站";
            // 
            // bar1
            // 
            this.bar1.AccessibleDescription = "bar1 (bar1)";
            this.bar1.AccessibleName = "bar1";
            this.bar1.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.bar1.AntiAlias = true;
            this.bar1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.barDrawGrid,
            this.barDrawLine,
            this.barGpx,
            this.barAddPin,
            this.barReadFile,
            this.barLayerControl,
            this.barPOIDownload,
            this.barGE,
            this.barCordsRectify,
            this.barProject,
            this.barBuildOverview,
            this.barServicePublish,
            this.barHotText,
            this.buttonItem9});
            this.bar1.Location = new System.Drawing.Point(0, 440);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(1166, 26);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.bar1.TabIndex = 45;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // barDrawGrid
            // 
            this.barDrawGrid.ButtonHeight = 20;
            this.barDrawGrid.ButtonWidth = 50;
            this.barDrawGrid.Name = "barDrawGrid";
            this.barDrawGrid.OffText = "否";
            this.barDrawGrid.OnText = "是";
            this.barDrawGrid.SwitchBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.barDrawGrid.SwitchBorderColor = System.Drawing.Color.Gray;
            this.barDrawGrid.SwitchWidth = 23;
            this.barDrawGrid.Text = "显示网格";
            this.barDrawGrid.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.barDrawGrid.ValueChanged += new System.EventHandler(this.toolBarDrawGrid_ValueChanged);
            // 
            // barDrawLine
            // 
            this.barDrawLine.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.barDrawLine.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.barDrawLine.Name = "barDrawLine";
            this.barDrawLine.Symbol = "\uF07E";
            this.barDrawLine.SymbolSize = 12F;
            this.barDrawLine.Text = "测距";
            this.barDrawLine.Click += new System.EventHandler(this.toolbarDrawLine_Click);
            // 
            // barAddPin
            // 
            this.barAddPin.BeginGroup = true;
            this.barAddPin.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.barAddPin.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.barAddPin.Name = "barAddPin";
            this.barAddPin.Symbol = "\uF08D";
            this.barAddPin.SymbolColor = System.Drawing.Color.Purple;
            this.barAddPin.SymbolSize = 12F;
            this.barAddPin.Text = "画地标";
            this.barAddPin.Tooltip = "在地图上绘制地标";
            this.barAddPin.Click += new System.EventHandler(this.toolbarAddPin_Click);
            // 
            // barReadFile
            // 
            this.barReadFile.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.barReadFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.barReadFile.Name = "barReadFile";
            this.barReadFile.Symbol = "\uF07C";
            this.barReadFile.SymbolColor = System.Drawing.Color.Purple;
            this.barReadFile.SymbolSize = 12F;
            this.barReadFile.Text = "读取地标";
            this.barReadFile.Tooltip = "支持读取 Excel格式的坐标文件进行数据编辑和纠偏/加偏操作";
            this.barReadFile.Click += new System.EventHandler(this.barReadFile_Click);
            // 
            // barLayerControl
            // 
            this.barLayerControl.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.barLayerControl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.barLayerControl.Name = "barLayerControl";
            this.barLayerControl.Symbol = "\uF005";
            this.barLayerControl.SymbolColor = System.Drawing.Color.Purple;
            this.barLayerControl.SymbolSize = 12F;
            this.barLayerControl.Text = "地标管理";
            this.barLayerControl.Tooltip = "地标管理，支持地标纠偏、加偏、导出等操作";
            this.barLayerControl.Click += new System.EventHandler(this.barLayerControl_Click);
            // 
            // barPOIDownload
            // 
            this.barPOIDownload.BeginGroup = true;
            this.barPOIDownload.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.barPOIDownload.ForeColor = System.Drawing.Color.Navy;
            this.barPOIDownload.Name = "barPOIDownload";
            this.barPOIDownload.Symbol = "\uF0ED";
            this.barPOIDownload.SymbolColor = System.Drawing.Color.Navy;
            this.barPOIDownload.SymbolSize = 12F;
            this.barPOIDownload.Text = "POI下载";
            this.barPOIDownload.Tooltip = "POI搜索下载";
            this.barPOIDownload.Click += new System.EventHandler(this.barPOIDownload_Click);
            // 
            // barGE
            // 
            this.barGE.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.barGE.ForeColor = System.Drawing.Color.Navy;
            this.barGE.Name = "barGE";
            this.barGE.Symbol = "\uF160";
            this.barGE.SymbolSize = 12F;
            this.barGE.Text = "高程下载";
            this.barGE.Visible = false;
            this.barGE.Click += new System.EventHandler(this.barGE_Click);
            // 
            // barCordsRectify
            // 
            this.barCordsRectify.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.barCordsRectify.ForeColor = System.Drawing.Color.Navy;
            this.barCordsRectify.Name = "barCordsRectify";
            this.barCordsRectify.Symbol = "\uF14A";
            this.barCordsRectify.SymbolColor = System.Drawing.Color.Navy;
            this.barCordsRectify.SymbolSize = 12F;
            this.barCordsRectify.Text = "坐标纠偏";
            this.barCordsRectify.Click += new System.EventHandler(this.barCordsRectify_Click);
            // 
            // barProject
            // 
            this.barProject.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.barProject.ForeColor = System.Drawing.Color.Navy;
            this.barProject.Name = "barProject";
            this.barProject.Symbol = "\uF125";
            this.barProject.SymbolColor = System.Drawing.Color.Navy;
            this.barProject.SymbolSize = 12F;
            this.barProject.Text = "坐标系转换";
            this.barProject.Click += new System.EventHandler(this.barProject_Click);
            // 
            // barBuildOverview
            // 
            this.barBuildOverview.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.barBuildOverview.ForeColor = System.Drawing.Color.Navy;
            this.barBuildOverview.Name = "barBuildOverview";
            this.barBuildOverview.Symbol = "\uF037";
            this.barBuildOverview.SymbolColor = System.Drawing.Color.Navy;
            this.barBuildOverview.SymbolSize = 12F;
            this.barBuildOverview.Text = "金字塔构建";
            this.barBuildOverview.Click += new System.EventHandler(this.barBuildOverview_Click);
            // 
            // barServicePublish
            // 
            this.barServicePublish.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.barServicePublish.ForeColor = System.Drawing.Color.Navy;
            this.barServicePublish.Name = "barServicePublish";
            this.barServicePublish.Symbol = "\uF0AC";
            this.barServicePublish.SymbolSize = 12F;
            this.barServicePublish.Text = "服务发布";
            this.barServicePublish.Click += new System.EventHandler(this.barServicePublish_Click);
            // 
            // barHotText
            // 
            this.barHotText.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.barHotText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.barHotText.Name = "barHotText";
            this.barHotText.NotificationMarkPosition = DevComponents.DotNetBar.eNotificationMarkPosition.TopLeft;
            this.barHotText.NotificationMarkSize = 25;
            this.barHotText.NotificationMarkText = "Hot";
            this.barHotText.SymbolSize = 12F;
            this.barHotText.Text = "--";
            // 
            // buttonItem9
            // 
            this.buttonItem9.AutoExpandOnClick = true;
            this.buttonItem9.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem9.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.buttonItem9.Name = "buttonItem9";
            this.buttonItem9.PopupType = DevComponents.DotNetBar.ePopupType.ToolBar;
            this.buttonItem9.Symbol = "\uF009";
            this.buttonItem9.SymbolSize = 13F;
            this.buttonItem9.Text = "其它";
            this.buttonItem9.Visible = false;
            // 
            // progressBarX1
            // 
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarX1.ColorTable = DevComponents.DotNetBar.eProgressBarItemColor.Paused;
            this.progressBarX1.Location = new System.Drawing.Point(58, 42);
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.Size = new System.Drawing.Size(140, 18);
            this.progressBarX1.TabIndex = 4;
            this.progressBarX1.Text = "progressBarX1";
            this.progressBarX1.Value = 63;
            // 
            // cityChangeGroupPanel
            // 
            this.cityChangeGroupPanel.BackColor = System.Drawing.Color.LightGray;
            this.cityChangeGroupPanel.CanvasColor = System.Drawing.SystemColors.ButtonHighlight;
            this.cityChangeGroupPanel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.cityChangeGroupPanel.Controls.Add(this.cityChangeComboBoxEx);
            this.cityChangeGroupPanel.DisabledBackColor = System.Drawing.Color.Empty;
            this.cityChangeGroupPanel.Location = new System.Drawing.Point(199, 14);
            this.cityChangeGroupPanel.Name = "cityChangeGroupPanel";
            this.cityChangeGroupPanel.Size = new System.Drawing.Size(100, 55);
            this.cityChangeGroupPanel.Style.BackColor = System.Drawing.Color.White;
            this.cityChangeGroupPanel.Style.BackColor2 = System.Drawing.Color.White;
            this.cityChangeGroupPanel.Style.BackColorGradientAngle = 90;
            this.cityChangeGroupPanel.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.cityChangeGroupPanel.Style.BorderBottomWidth = 1;
            this.cityChangeGroupPanel.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.cityChangeGroupPanel.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.cityChangeGroupPanel.Style.BorderLeftWidth = 1;
            this.cityChangeGroupPanel.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.cityChangeGroupPanel.Style.BorderRightWidth = 1;
            this.cityChangeGroupPanel.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.cityChangeGroupPanel.Style.BorderTopWidth = 1;
            this.cityChangeGroupPanel.Style.CornerDiameter = 4;
            this.cityChangeGroupPanel.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.cityChangeGroupPanel.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.cityChangeGroupPanel.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.cityChangeGroupPanel.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.cityChangeGroupPanel.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cityChangeGroupPanel.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cityChangeGroupPanel.TabIndex = 48;
            this.cityChangeGroupPanel.Text = "城市切换";
            this.cityChangeGroupPanel.Visible = false;
            // 
            // cityChangeComboBoxEx
            // 
            this.cityChangeComboBoxEx.DisplayMember = "Text";
            this.cityChangeComboBoxEx.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cityChangeComboBoxEx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cityChangeComboBoxEx.FormattingEnabled = true;
            this.cityChangeComboBoxEx.ItemHeight = 16;
            this.cityChangeComboBoxEx.Items.AddRange(new object[] {
            this.comboItem5,
            this.comboItem6,
            this.comboItem7,
            this.comboItem8});
            this.cityChangeComboBoxEx.Location = new System.Drawing.Point(5, 3);
            this.cityChangeComboBoxEx.Name = "cityChangeComboBoxEx";
            this.cityChangeComboBoxEx.Size = new System.Drawing.Size(85, 22);
            this.cityChangeComboBoxEx.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.cityChangeComboBoxEx.TabIndex = 42;
            this.cityChangeComboBoxEx.SelectedIndexChanged += new System.EventHandler(this.cityChangeComboBoxEx_SelectedIndexChanged);
            // 
            // comboItem5
            // 
            this.comboItem5.Text = "210000000";
            // 
            // comboItem6
            // 
            this.comboItem6.Text = "179000000";
            // 
            // comboItem7
            // 
            this.comboItem7.Text = "178000000";
            // 
            // comboItem8
            // 
            this.comboItem8.Text = "177000000";
            // 
            // refreshButtonX
            // 
            this.refreshButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.refreshButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.refreshButtonX.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.refreshButtonX.Location = new System.Drawing.Point(109, 13);
            this.refreshButtonX.Name = "refreshButtonX";
            this.refreshButtonX.Size = new System.Drawing.Size(24, 24);
            this.refreshButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.refreshButtonX.Symbol = "\uF079";
            this.refreshButtonX.SymbolSize = 13F;
            this.refreshButtonX.TabIndex = 4;
            this.refreshButtonX.Tooltip = "清除缓存，刷新地图";
            this.refreshButtonX.Click += new System.EventHandler(this.refreshButtonX_Click);
            // 
            // zoomOutButtonX
            // 
            this.zoomOutButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.zoomOutButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.zoomOutButtonX.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.zoomOutButtonX.Location = new System.Drawing.Point(79, 13);
            this.zoomOutButtonX.Name = "zoomOutButtonX";
            this.zoomOutButtonX.Size = new System.Drawing.Size(24, 24);
            this.zoomOutButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.zoomOutButtonX.Symbol = "\uF010";
            this.zoomOutButtonX.SymbolSize = 13F;
            this.zoomOutButtonX.TabIndex = 3;
            this.zoomOutButtonX.Tooltip = "缩小地图，滑动鼠标滚轮也可缩小";
            this.zoomOutButtonX.Click += new System.EventHandler(this.zoomOutButtonX_Click);
            // 
            // zoomInButtonX
            // 
            this.zoomInButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.zoomInButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.zoomInButtonX.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.zoomInButtonX.Location = new System.Drawing.Point(49, 13);
            this.zoomInButtonX.Name = "zoomInButtonX";
            this.zoomInButtonX.Size = new System.Drawing.Size(24, 24);
            this.zoomInButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.zoomInButtonX.Symbol = "\uF00E";
            this.zoomInButtonX.SymbolSize = 13F;
            this.zoomInButtonX.TabIndex = 2;
            this.zoomInButtonX.Tooltip = "放大地图，滑动鼠标滚轮也可放大";
            this.zoomInButtonX.Click += new System.EventHandler(this.zoomInButtonX_Click);
            // 
            // expandableSplitter2
            // 
            this.expandableSplitter2.BackColor = System.Drawing.Color.RoyalBlue;
            this.expandableSplitter2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(64)))), ((int)(((byte)(109)))));
            this.expandableSplitter2.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter2.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter2.Dock = System.Windows.Forms.DockStyle.Right;
            this.expandableSplitter2.ExpandableControl = this.panelEx2;
            this.expandableSplitter2.Expanded = false;
            this.expandableSplitter2.ExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            this.expandableSplitter2.ExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter2.ExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.expandableSplitter2.ExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter2.ForeColor = System.Drawing.Color.Black;
            this.expandableSplitter2.GripDarkColor = System.Drawing.SystemColors.ControlText;
            this.expandableSplitter2.GripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter2.GripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.expandableSplitter2.GripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter2.HotBackColor = System.Drawing.Color.RoyalBlue;
            this.expandableSplitter2.HotBackColor2 = System.Drawing.Color.DodgerBlue;
            this.expandableSplitter2.HotBackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter2.HotBackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
            this.expandableSplitter2.HotExpandFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            this.expandableSplitter2.HotExpandFillColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter2.HotExpandLineColor = System.Drawing.SystemColors.ControlText;
            this.expandableSplitter2.HotExpandLineColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandableSplitter2.HotGripDarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(45)))), ((int)(((byte)(150)))));
            this.expandableSplitter2.HotGripDarkColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.expandableSplitter2.HotGripLightColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(237)))), ((int)(((byte)(254)))));
            this.expandableSplitter2.HotGripLightColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.expandableSplitter2.Location = new System.Drawing.Point(1156, 0);
            this.expandableSplitter2.Name = "expandableSplitter2";
            this.expandableSplitter2.Size = new System.Drawing.Size(10, 440);
            this.expandableSplitter2.TabIndex = 50;
            this.expandableSplitter2.TabStop = false;
            this.expandableSplitter2.Visible = false;
            // 
            // panelEx2
            // 
            this.panelEx2.Controls.Add(this.poiQueryButtonX);
            this.panelEx2.Controls.Add(this.poiRectifyTypeLabel);
            this.panelEx2.Controls.Add(this.useBaiduPoiCheckBoxX);
            this.panelEx2.Controls.Add(this.useTencentPoiCheckBoxX);
            this.panelEx2.Controls.Add(this.poiClearButtonX);
            this.panelEx2.Controls.Add(this.poiStopQueryButtonX);
            this.panelEx2.Controls.Add(this.panel2);
            this.panelEx2.Controls.Add(this.poiInfoLabel);
            this.panelEx2.Controls.Add(this.poiKeywordTextBoxX);
            this.panelEx2.Controls.Add(this.label8);
            this.panelEx2.Controls.Add(this.layerStyleGroupBox);
            this.panelEx2.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx2.Location = new System.Drawing.Point(947, 0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(219, 440);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.Color = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelEx2.Style.BackColor2.Color = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelEx2.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.Style.WordWrap = true;
            this.panelEx2.TabIndex = 49;
            this.panelEx2.Visible = false;
            // 
            // poiQueryButtonX
            // 
            this.poiQueryButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.poiQueryButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.poiQueryButtonX.Font = new System.Drawing.Font("宋体", 9F);
            this.poiQueryButtonX.Location = new System.Drawing.Point(8, 173);
            this.poiQueryButtonX.Name = "poiQueryButtonX";
            this.poiQueryButtonX.Size = new System.Drawing.Size(129, 23);
            this.poiQueryButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.poiQueryButtonX.Symbol = "\uF0ED";
            this.poiQueryButtonX.SymbolSize = 12F;
            this.poiQueryButtonX.TabIndex = 61;
            this.poiQueryButtonX.Text = "查询";
            this.poiQueryButtonX.Click += new System.EventHandler(this.poiQueryButtonX_Click);
            // 
            // poiRectifyTypeLabel
            // 
            this.poiRectifyTypeLabel.AutoSize = true;
            this.poiRectifyTypeLabel.BackColor = System.Drawing.Color.Transparent;
            this.poiRectifyTypeLabel.Font = new System.Drawing.Font("宋体", 9F);
            this.poiRectifyTypeLabel.Location = new System.Drawing.Point(36, 27);
            this.poiRectifyTypeLabel.Name = "poiRectifyTypeLabel";
            this.poiRectifyTypeLabel.Size = new System.Drawing.Size(173, 12);
            this.poiRectifyTypeLabel.TabIndex = 56;
            this.poiRectifyTypeLabel.Text = "搜索结果符合偏移标准：GCJ-02";
            // 
            // useBaiduPoiCheckBoxX
            // 
            this.useBaiduPoiCheckBoxX.AutoSize = true;
            this.useBaiduPoiCheckBoxX.BackColor = System.Drawing.Color.Transparent;
            this.useBaiduPoiCheckBoxX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.useBaiduPoiCheckBoxX.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.useBaiduPoiCheckBoxX.Font = new System.Drawing.Font("宋体", 9F);
            this.useBaiduPoiCheckBoxX.Location = new System.Drawing.Point(127, 5);
            this.useBaiduPoiCheckBoxX.Name = "useBaiduPoiCheckBoxX";
            this.useBaiduPoiCheckBoxX.Size = new System.Drawing.Size(76, 18);
            this.useBaiduPoiCheckBoxX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.useBaiduPoiCheckBoxX.TabIndex = 55;
            this.useBaiduPoiCheckBoxX.Text = "百度地图";
            this.useBaiduPoiCheckBoxX.CheckedChanged += new System.EventHandler(this.useTencentBadiuPoiCheckBoxX_CheckedChanged);
            // 
            // useTencentPoiCheckBoxX
            // 
            this.useTencentPoiCheckBoxX.AutoSize = true;
            this.useTencentPoiCheckBoxX.BackColor = System.Drawing.Color.Transparent;
            this.useTencentPoiCheckBoxX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.useTencentPoiCheckBoxX.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.useTencentPoiCheckBoxX.Checked = true;
            this.useTencentPoiCheckBoxX.CheckState = System.Windows.Forms.CheckState.Checked;
            this.useTencentPoiCheckBoxX.CheckValue = "Y";
            this.useTencentPoiCheckBoxX.Font = new System.Drawing.Font("宋体", 9F);
            this.useTencentPoiCheckBoxX.Location = new System.Drawing.Point(43, 5);
            this.useTencentPoiCheckBoxX.Name = "useTencentPoiCheckBoxX";
            this.useTencentPoiCheckBoxX.Size = new System.Drawing.Size(76, 18);
            this.useTencentPoiCheckBoxX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.useTencentPoiCheckBoxX.TabIndex = 54;
            this.useTencentPoiCheckBoxX.Text = "腾讯地图";
            this.useTencentPoiCheckBoxX.CheckedChanged += new System.EventHandler(this.useTencentBadiuPoiCheckBoxX_CheckedChanged);
            // 
            // poiClearButtonX
            // 
            this.poiClearButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.poiClearButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.poiClearButtonX.Font = new System.Drawing.Font("宋体", 9F);
            this.poiClearButtonX.Location = new System.Drawing.Point(182, 173);
            this.poiClearButtonX.Name = "poiClearButtonX";
            this.poiClearButtonX.Size = new System.Drawing.Size(30, 23);
            this.poiClearButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.poiClearButtonX.Symbol = "\uF171";
            this.poiClearButtonX.SymbolSize = 12F;
            this.poiClearButtonX.TabIndex = 52;
            this.poiClearButtonX.Tooltip = "清除结果";
            this.poiClearButtonX.Click += new System.EventHandler(this.poiClearButtonX_Click);
            // 
            // poiStopQueryButtonX
            // 
            this.poiStopQueryButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.poiStopQueryButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.poiStopQueryButtonX.Font = new System.Drawing.Font("宋体", 9F);
            this.poiStopQueryButtonX.Location = new System.Drawing.Point(146, 173);
            this.poiStopQueryButtonX.Name = "poiStopQueryButtonX";
            this.poiStopQueryButtonX.Size = new System.Drawing.Size(30, 23);
            this.poiStopQueryButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.poiStopQueryButtonX.Symbol = "\uF00D";
            this.poiStopQueryButtonX.SymbolSize = 12F;
            this.poiStopQueryButtonX.TabIndex = 53;
            this.poiStopQueryButtonX.Tooltip = "停止查询";
            this.poiStopQueryButtonX.Click += new System.EventHandler(this.poiStopQueryButtonX_Click);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.Controls.Add(this.poiQueryWaitPic);
            this.panel2.Controls.Add(this.poiResultDataGridViewX);
            this.panel2.Controls.Add(this.panel1);
            this.panel2.Location = new System.Drawing.Point(3, 202);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(213, 235);
            this.panel2.TabIndex = 49;
            // 
            // poiQueryWaitPic
            // 
            this.poiQueryWaitPic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.poiQueryWaitPic.BackColor = System.Drawing.Color.Transparent;
            this.poiQueryWaitPic.Image = global::GalbeRo.UI.MetroForms.Properties.Resources.progress;
            this.poiQueryWaitPic.Location = new System.Drawing.Point(91, 72);
            this.poiQueryWaitPic.Name = "poiQueryWaitPic";
            this.poiQueryWaitPic.Size = new System.Drawing.Size(28, 28);
            this.poiQueryWaitPic.TabIndex = 47;
            this.poiQueryWaitPic.TabStop = false;
            this.poiQueryWaitPic.Visible = false;
            // 
            // poiResultDataGridViewX
            // 
            this.poiResultDataGridViewX.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.poiResultDataGridViewX.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.poiResultDataGridViewX.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.poiResultDataGridViewX.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NameColumn,
            this.AddressColumn,
            this.TelColumn,
            this.CategoryColumn});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.poiResultDataGridViewX.DefaultCellStyle = dataGridViewCellStyle2;
            this.poiResultDataGridViewX.Dock = System.Windows.Forms.DockStyle.Fill;
            this.poiResultDataGridViewX.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.poiResultDataGridViewX.EnableHeadersVisualStyles = false;
            this.poiResultDataGridViewX.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(215)))), ((int)(((byte)(229)))));
            this.poiResultDataGridViewX.Location = new System.Drawing.Point(0, 0);
            this.poiResultDataGridViewX.MultiSelect = false;
            this.poiResultDataGridViewX.Name = "poiResultDataGridViewX";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.poiResultDataGridViewX.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.poiResultDataGridViewX.RowHeadersWidth = 4;
            this.poiResultDataGridViewX.RowTemplate.Height = 23;
            this.poiResultDataGridViewX.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.poiResultDataGridViewX.Size = new System.Drawing.Size(213, 180);
            this.poiResultDataGridViewX.TabIndex = 8;
            this.poiResultDataGridViewX.SelectionChanged += new System.EventHandler(this.poiResultDataGridViewX_SelectionChanged);
            // 
            // NameColumn
            // 
            this.NameColumn.HeaderText = "名称";
            this.NameColumn.Name = "NameColumn";
            this.NameColumn.ReadOnly = true;
            this.NameColumn.Width = 150;
            // 
            // AddressColumn
            // 
            this.AddressColumn.HeaderText = "地址";
            this.AddressColumn.Name = "AddressColumn";
            this.AddressColumn.ReadOnly = true;
            this.AddressColumn.Width = 200;
            // 
            // TelColumn
            // 
            this.TelColumn.HeaderText = "电话";
            this.TelColumn.Name = "TelColumn";
            this.TelColumn.ReadOnly = true;
            this.TelColumn.Width = 70;
            // 
            // CategoryColumn
            // 
            this.CategoryColumn.HeaderText = "类别";
            this.CategoryColumn.Name = "CategoryColumn";
            this.CategoryColumn.ReadOnly = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.poiResultSearchTextBoxX);
            this.panel1.Controls.Add(this.poiResultSearchButtonX);
            this.panel1.Controls.Add(this.poiExportButtonX);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 180);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(213, 55);
            this.panel1.TabIndex = 48;
            // 
            // poiResultSearchTextBoxX
            // 
            this.poiResultSearchTextBoxX.BackColor = System.Drawing.Color.White;
            this.poiResultSearchTextBoxX.Border.Class = "TextBoxBorder";
            this.poiResultSearchTextBoxX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.poiResultSearchTextBoxX.DisabledBackColor = System.Drawing.Color.White;
            this.poiResultSearchTextBoxX.ForeColor = System.Drawing.Color.Black;
            this.poiResultSearchTextBoxX.Location = new System.Drawing.Point(4, 4);
            this.poiResultSearchTextBoxX.Name = "poiResultSearchTextBoxX";
            this.poiResultSearchTextBoxX.PreventEnterBeep = true;
            this.poiResultSearchTextBoxX.Size = new System.Drawing.Size(107, 21);
            this.poiResultSearchTextBoxX.TabIndex = 8;
            // 
            // poiResultSearchButtonX
            // 
            this.poiResultSearchButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.poiResultSearchButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.poiResultSearchButtonX.Font = new System.Drawing.Font("宋体", 9F);
            this.poiResultSearchButtonX.Location = new System.Drawing.Point(117, 5);
            this.poiResultSearchButtonX.Name = "poiResultSearchButtonX";
            this.poiResultSearchButtonX.Size = new System.Drawing.Size(94, 21);
            this.poiResultSearchButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.poiResultSearchButtonX.Symbol = "\uF002";
            this.poiResultSearchButtonX.SymbolSize = 12F;
            this.poiResultSearchButtonX.TabIndex = 7;
            this.poiResultSearchButtonX.Text = "搜索下一个";
            this.poiResultSearchButtonX.Click += new System.EventHandler(this.poiResultSearchButtonX_Click);
            // 
            // poiExportButtonX
            // 
            this.poiExportButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.poiExportButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.poiExportButtonX.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.poiExportButtonX.Location = new System.Drawing.Point(4, 28);
            this.poiExportButtonX.Name = "poiExportButtonX";
            this.poiExportButtonX.Size = new System.Drawing.Size(207, 23);
            this.poiExportButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.poiExportButtonX.Symbol = "\uF0ED";
            this.poiExportButtonX.SymbolSize = 13F;
            this.poiExportButtonX.TabIndex = 7;
            this.poiExportButtonX.Text = "全部导出";
            this.poiExportButtonX.Click += new System.EventHandler(this.poiExportButtonX_Click);
            // 
            // poiInfoLabel
            // 
            this.poiInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.poiInfoLabel.BackColor = System.Drawing.Color.Transparent;
            this.poiInfoLabel.Font = new System.Drawing.Font("宋体", 9F);
            this.poiInfoLabel.ForeColor = System.Drawing.Color.Red;
            this.poiInfoLabel.Location = new System.Drawing.Point(7, 153);
            this.poiInfoLabel.Name = "poiInfoLabel";
            this.poiInfoLabel.Size = new System.Drawing.Size(207, 16);
            this.poiInfoLabel.TabIndex = 16;
            this.poiInfoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("宋体", 9F);
            this.label8.Location = new System.Drawing.Point(15, 50);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(41, 12);
            this.label8.TabIndex = 14;
            this.label8.Text = "关键字";
            // 
            // layerStyleGroupBox
            // 
            this.layerStyleGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.layerStyleGroupBox.Controls.Add(this.closePoiPanelButtonX);
            this.layerStyleGroupBox.Controls.Add(this.poiFilterCheckBoxX);
            this.layerStyleGroupBox.Controls.Add(this.markerStyleComboBoxEx);
            this.layerStyleGroupBox.Controls.Add(this.label9);
            this.layerStyleGroupBox.Controls.Add(this.labelX3);
            this.layerStyleGroupBox.Controls.Add(this.poiQueryTypeComboBox);
            this.layerStyleGroupBox.Controls.Add(this.administrativeDivisionPanel);
            this.layerStyleGroupBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.layerStyleGroupBox.Location = new System.Drawing.Point(2, 2);
            this.layerStyleGroupBox.Name = "layerStyleGroupBox";
            this.layerStyleGroupBox.Size = new System.Drawing.Size(216, 145);
            this.layerStyleGroupBox.TabIndex = 60;
            this.layerStyleGroupBox.TabStop = false;
            // 
            // closePoiPanelButtonX
            // 
            this.closePoiPanelButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.closePoiPanelButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.closePoiPanelButtonX.Font = new System.Drawing.Font("宋体", 9F);
            this.closePoiPanelButtonX.Location = new System.Drawing.Point(4, 3);
            this.closePoiPanelButtonX.Name = "closePoiPanelButtonX";
            this.closePoiPanelButtonX.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.closePoiPanelButtonX.Size = new System.Drawing.Size(20, 20);
            this.closePoiPanelButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.closePoiPanelButtonX.Symbol = "\uF061";
            this.closePoiPanelButtonX.SymbolSize = 12F;
            this.closePoiPanelButtonX.TabIndex = 62;
            this.closePoiPanelButtonX.Tooltip = "关闭";
            this.closePoiPanelButtonX.Click += new System.EventHandler(this.closePoiPanelButtonX_Click);
            // 
            // poiFilterCheckBoxX
            // 
            this.poiFilterCheckBoxX.BackColor = System.Drawing.Color.Transparent;
            this.poiFilterCheckBoxX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.poiFilterCheckBoxX.Font = new System.Drawing.Font("宋体", 9F);
            this.poiFilterCheckBoxX.Location = new System.Drawing.Point(7, 121);
            this.poiFilterCheckBoxX.Name = "poiFilterCheckBoxX";
            this.poiFilterCheckBoxX.Size = new System.Drawing.Size(203, 23);
            this.poiFilterCheckBoxX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.poiFilterCheckBoxX.TabIndex = 61;
            this.poiFilterCheckBoxX.Text = "过滤掉不包含关键字的结果";
            // 
            // markerStyleComboBoxEx
            // 
            this.markerStyleComboBoxEx.DisplayMember = "Text";
            this.markerStyleComboBoxEx.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.markerStyleComboBoxEx.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.markerStyleComboBoxEx.ForeColor = System.Drawing.Color.Black;
            this.markerStyleComboBoxEx.FormattingEnabled = true;
            this.markerStyleComboBoxEx.IntegralHeight = false;
            this.markerStyleComboBoxEx.ItemHeight = 15;
            this.markerStyleComboBoxEx.Location = new System.Drawing.Point(159, 60);
            this.markerStyleComboBoxEx.Name = "markerStyleComboBoxEx";
            this.markerStyleComboBoxEx.Size = new System.Drawing.Size(46, 21);
            this.markerStyleComboBoxEx.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.markerStyleComboBoxEx.TabIndex = 57;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("宋体", 9F);
            this.label9.Location = new System.Drawing.Point(3, 75);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(53, 12);
            this.label9.TabIndex = 60;
            this.label9.Text = "查询范围";
            // 
            // labelX3
            // 
            this.labelX3.AutoSize = true;
            this.labelX3.BackColor = System.Drawing.Color.Transparent;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Font = new System.Drawing.Font("宋体", 9F);
            this.labelX3.ForeColor = System.Drawing.Color.Black;
            this.labelX3.Location = new System.Drawing.Point(156, 40);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(56, 18);
            this.labelX3.TabIndex = 58;
            this.labelX3.Text = "显示样式";
            // 
            // poiQueryTypeComboBox
            // 
            this.poiQueryTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.poiQueryTypeComboBox.Font = new System.Drawing.Font("宋体", 9F);
            this.poiQueryTypeComboBox.FormattingEnabled = true;
            this.poiQueryTypeComboBox.Items.AddRange(new object[] {
            "全国",
            "省市区县",
            "画框"});
            this.poiQueryTypeComboBox.Location = new System.Drawing.Point(56, 70);
            this.poiQueryTypeComboBox.Name = "poiQueryTypeComboBox";
            this.poiQueryTypeComboBox.Size = new System.Drawing.Size(94, 20);
            this.poiQueryTypeComboBox.TabIndex = 2;
            this.poiQueryTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.poiQueryTypeComboBox_SelectedIndexChanged);
            // 
            // administrativeDivisionPanel
            // 
            this.administrativeDivisionPanel.Controls.Add(this.administrativeDivisionComboBox1);
            this.administrativeDivisionPanel.Controls.Add(this.administrativeDivisionComboBox0);
            this.administrativeDivisionPanel.Controls.Add(this.administrativeDivisionComboBox2);
            this.administrativeDivisionPanel.Location = new System.Drawing.Point(1, 95);
            this.administrativeDivisionPanel.Name = "administrativeDivisionPanel";
            this.administrativeDivisionPanel.Size = new System.Drawing.Size(213, 26);
            this.administrativeDivisionPanel.TabIndex = 22;
            this.administrativeDivisionPanel.Visible = false;
            // 
            // administrativeDivisionComboBox1
            // 
            this.administrativeDivisionComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.administrativeDivisionComboBox1.Font = new System.Drawing.Font("宋体", 9F);
            this.administrativeDivisionComboBox1.FormattingEnabled = true;
            this.administrativeDivisionComboBox1.Location = new System.Drawing.Point(75, 3);
            this.administrativeDivisionComboBox1.Name = "administrativeDivisionComboBox1";
            this.administrativeDivisionComboBox1.Size = new System.Drawing.Size(65, 20);
            this.administrativeDivisionComboBox1.TabIndex = 4;
            this.administrativeDivisionComboBox1.SelectedIndexChanged += new System.EventHandler(this.administrativeDivision_SelectedIndexChanged);
            // 
            // administrativeDivisionComboBox0
            // 
            this.administrativeDivisionComboBox0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.administrativeDivisionComboBox0.Font = new System.Drawing.Font("宋体", 9F);
            this.administrativeDivisionComboBox0.FormattingEnabled = true;
            this.administrativeDivisionComboBox0.Location = new System.Drawing.Point(4, 3);
            this.administrativeDivisionComboBox0.Name = "administrativeDivisionComboBox0";
            this.administrativeDivisionComboBox0.Size = new System.Drawing.Size(65, 20);
            this.administrativeDivisionComboBox0.TabIndex = 3;
            this.administrativeDivisionComboBox0.SelectedIndexChanged += new System.EventHandler(this.administrativeDivision_SelectedIndexChanged);
            // 
            // administrativeDivisionComboBox2
            // 
            this.administrativeDivisionComboBox2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.administrativeDivisionComboBox2.Font = new System.Drawing.Font("宋体", 9F);
            this.administrativeDivisionComboBox2.FormattingEnabled = true;
            this.administrativeDivisionComboBox2.Location = new System.Drawing.Point(146, 3);
            this.administrativeDivisionComboBox2.Name = "administrativeDivisionComboBox2";
            this.administrativeDivisionComboBox2.Size = new System.Drawing.Size(65, 20);
            this.administrativeDivisionComboBox2.TabIndex = 5;
            this.administrativeDivisionComboBox2.SelectedIndexChanged += new System.EventHandler(this.administrativeDivision_SelectedIndexChanged);
            // 
            // fullExtentButtonX
            // 
            this.fullExtentButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.fullExtentButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.fullExtentButtonX.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.fullExtentButtonX.Location = new System.Drawing.Point(139, 13);
            this.fullExtentButtonX.Name = "fullExtentButtonX";
            this.fullExtentButtonX.Size = new System.Drawing.Size(24, 24);
            this.fullExtentButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.fullExtentButtonX.Symbol = "\uF0AC";
            this.fullExtentButtonX.SymbolSize = 13F;
            this.fullExtentButtonX.TabIndex = 5;
            this.fullExtentButtonX.Tooltip = "全图显示";
            this.fullExtentButtonX.Click += new System.EventHandler(this.fullExtentButtonX_Click);
            // 
            // panButtonX
            // 
            this.panButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.panButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.panButtonX.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.panButtonX.Location = new System.Drawing.Point(19, 13);
            this.panButtonX.Name = "panButtonX";
            this.panButtonX.Size = new System.Drawing.Size(24, 24);
            this.panButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.panButtonX.Symbol = "\uF0A6";
            this.panButtonX.SymbolSize = 13F;
            this.panButtonX.TabIndex = 1;
            this.panButtonX.Tooltip = "移动地图";
            this.panButtonX.Click += new System.EventHandler(this.panButtonX_Click);
            // 
            // clearButtonX
            // 
            this.clearButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.clearButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.clearButtonX.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.clearButtonX.Location = new System.Drawing.Point(169, 13);
            this.clearButtonX.Name = "clearButtonX";
            this.clearButtonX.Size = new System.Drawing.Size(24, 24);
            this.clearButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.clearButtonX.Symbol = "\uF171";
            this.clearButtonX.SymbolSize = 13F;
            this.clearButtonX.TabIndex = 6;
            this.clearButtonX.Tooltip = "清除地图上的动态元素";
            this.clearButtonX.Click += new System.EventHandler(this.clearButtonX_Click);
            // 
            // expandablePanel2
            // 
            this.expandablePanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.expandablePanel2.ButtonImageCollapse = ((System.Drawing.Image)(resources.GetObject("expandablePanel2.ButtonImageCollapse")));
            this.expandablePanel2.ButtonImageExpand = ((System.Drawing.Image)(resources.GetObject("expandablePanel2.ButtonImageExpand")));
            this.expandablePanel2.CanvasColor = System.Drawing.Color.Transparent;
            this.expandablePanel2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.expandablePanel2.Controls.Add(this.superTabControl1);
            this.expandablePanel2.DisabledBackColor = System.Drawing.Color.Empty;
            this.expandablePanel2.ExpandButtonAlignment = DevComponents.DotNetBar.eTitleButtonAlignment.Left;
            this.expandablePanel2.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.expandablePanel2.Location = new System.Drawing.Point(854, 3);
            this.expandablePanel2.Name = "expandablePanel2";
            this.expandablePanel2.Size = new System.Drawing.Size(302, 178);
            this.expandablePanel2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanel2.Style.BackColor1.Alpha = ((byte)(0));
            this.expandablePanel2.Style.BackColor1.Color = System.Drawing.Color.White;
            this.expandablePanel2.Style.BackColor2.Alpha = ((byte)(200));
            this.expandablePanel2.Style.BackColor2.Color = System.Drawing.Color.White;
            this.expandablePanel2.Style.BackgroundImagePosition = DevComponents.DotNetBar.eBackgroundImagePosition.Tile;
            this.expandablePanel2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.expandablePanel2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
            this.expandablePanel2.Style.GradientAngle = 90;
            this.expandablePanel2.Style.WordWrap = true;
            this.expandablePanel2.TabIndex = 2;
            this.expandablePanel2.TitleHeight = 15;
            this.expandablePanel2.TitleStyle.Alignment = System.Drawing.StringAlignment.Center;
            this.expandablePanel2.TitleStyle.BackColor1.Alpha = ((byte)(200));
            this.expandablePanel2.TitleStyle.BackColor1.Color = System.Drawing.Color.RoyalBlue;
            this.expandablePanel2.TitleStyle.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(64)))), ((int)(((byte)(109)))));
            this.expandablePanel2.TitleStyle.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.expandablePanel2.TitleStyle.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.expandablePanel2.TitleStyle.ForeColor.Color = System.Drawing.Color.White;
            this.expandablePanel2.TitleStyle.GradientAngle = 90;
            this.expandablePanel2.TitleText = "常用功能";
            // 
            // superTabControl1
            // 
            this.superTabControl1.BackColor = System.Drawing.Color.Transparent;
            this.superTabControl1.ControlBox.CloseBox.Name = "";
            this.superTabControl1.ControlBox.MenuBox.Name = "";
            this.superTabControl1.ControlBox.Name = "";
            this.superTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl1.ControlBox.MenuBox,
            this.superTabControl1.ControlBox.CloseBox});
            this.superTabControl1.Controls.Add(this.superTabControlPanel3);
            this.superTabControl1.Controls.Add(this.superTabControlPanel4);
            this.superTabControl1.Controls.Add(this.superTabControlPanel2);
            this.superTabControl1.Controls.Add(this.superTabControlPanel1);
            this.superTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControl1.ForeColor = System.Drawing.Color.Black;
            this.superTabControl1.Location = new System.Drawing.Point(0, 15);
            this.superTabControl1.Name = "superTabControl1";
            this.superTabControl1.ReorderTabsEnabled = true;
            this.superTabControl1.SelectedTabFont = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.superTabControl1.SelectedTabIndex = 4;
            this.superTabControl1.Size = new System.Drawing.Size(302, 163);
            this.superTabControl1.TabFont = new System.Drawing.Font("宋体", 9F);
            this.superTabControl1.TabIndex = 7;
            this.superTabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabItem3,
            this.superTabItem1,
            this.superTabItem2,
            this.superTabItem4});
            this.superTabControl1.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.Office2010BackstageBlue;
            this.superTabControl1.Text = "superTabControl1";
            // 
            // superTabControlPanel3
            // 
            this.superTabControlPanel3.Controls.Add(this.dispSheetLineNameCheckBoxX);
            this.superTabControlPanel3.Controls.Add(this.sheetLineDownloadComboBox);
            this.superTabControlPanel3.Controls.Add(this.useSheetLineDownloadCheckBoxX);
            this.superTabControlPanel3.Controls.Add(this.regionDownloadPanel);
            this.superTabControlPanel3.Controls.Add(this.kmlDownloadButtonX);
            this.superTabControlPanel3.Controls.Add(this.polyDownloadButtonX);
            this.superTabControlPanel3.Controls.Add(this.rectDownloadButtonX);
            this.superTabControlPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel3.Location = new System.Drawing.Point(0, 26);
            this.superTabControlPanel3.Name = "superTabControlPanel3";
            this.superTabControlPanel3.Size = new System.Drawing.Size(302, 137);
            this.superTabControlPanel3.TabIndex = 0;
            this.superTabControlPanel3.TabItem = this.superTabItem3;
            // 
            // dispSheetLineNameCheckBoxX
            // 
            this.dispSheetLineNameCheckBoxX.BackColor = System.Drawing.Color.Transparent;
            this.dispSheetLineNameCheckBoxX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dispSheetLineNameCheckBoxX.Checked = true;
            this.dispSheetLineNameCheckBoxX.CheckState = System.Windows.Forms.CheckState.Checked;
            this.dispSheetLineNameCheckBoxX.CheckValue = "Y";
            this.dispSheetLineNameCheckBoxX.Font = new System.Drawing.Font("宋体", 9F);
            this.dispSheetLineNameCheckBoxX.Location = new System.Drawing.Point(197, 106);
            this.dispSheetLineNameCheckBoxX.Name = "dispSheetLineNameCheckBoxX";
            this.dispSheetLineNameCheckBoxX.Size = new System.Drawing.Size(99, 23);
            this.dispSheetLineNameCheckBoxX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.dispSheetLineNameCheckBoxX.TabIndex = 13;
            this.dispSheetLineNameCheckBoxX.Text = "显示图幅编号";
            this.dispSheetLineNameCheckBoxX.CheckedChanged += new System.EventHandler(this.dispSheetLineNameCheckBoxX_CheckedChanged);
            // 
            // sheetLineDownloadComboBox
            // 
            this.sheetLineDownloadComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.sheetLineDownloadComboBox.Enabled = false;
            this.sheetLineDownloadComboBox.Font = new System.Drawing.Font("宋体", 9F);
            this.sheetLineDownloadComboBox.FormattingEnabled = true;
            this.sheetLineDownloadComboBox.Location = new System.Drawing.Point(92, 108);
            this.sheetLineDownloadComboBox.Name = "sheetLineDownloadComboBox";
            this.sheetLineDownloadComboBox.Size = new System.Drawing.Size(98, 20);
            this.sheetLineDownloadComboBox.TabIndex = 11;
            this.sheetLineDownloadComboBox.SelectedIndexChanged += new System.EventHandler(this.blockDownloadComboBox_SelectedIndexChanged);
            // 
            // useSheetLineDownloadCheckBoxX
            // 
            this.useSheetLineDownloadCheckBoxX.BackColor = System.Drawing.Color.Transparent;
            this.useSheetLineDownloadCheckBoxX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.useSheetLineDownloadCheckBoxX.Font = new System.Drawing.Font("宋体", 9F);
            this.useSheetLineDownloadCheckBoxX.Location = new System.Drawing.Point(16, 106);
            this.useSheetLineDownloadCheckBoxX.Name = "useSheetLineDownloadCheckBoxX";
            this.useSheetLineDownloadCheckBoxX.Size = new System.Drawing.Size(72, 23);
            this.useSheetLineDownloadCheckBoxX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.useSheetLineDownloadCheckBoxX.TabIndex = 12;
            this.useSheetLineDownloadCheckBoxX.Text = "分副下载";
            this.useSheetLineDownloadCheckBoxX.CheckedChanged += new System.EventHandler(this.useBlockDownloadCheckBoxX_CheckedChanged);
            // 
            // regionDownloadPanel
            // 
            this.regionDownloadPanel.BackColor = System.Drawing.Color.Transparent;
            this.regionDownloadPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.regionDownloadPanel.Controls.Add(this.pictureBox1);
            this.regionDownloadPanel.Controls.Add(this.label4);
            this.regionDownloadPanel.Controls.Add(this.CBX_AdministrativeDivision0);
            this.regionDownloadPanel.Controls.Add(this.CBX_AdministrativeDivision1);
            this.regionDownloadPanel.Controls.Add(this.CBX_AdministrativeDivision2);
            this.regionDownloadPanel.Font = new System.Drawing.Font("宋体", 9F);
            this.regionDownloadPanel.Location = new System.Drawing.Point(3, 49);
            this.regionDownloadPanel.Name = "regionDownloadPanel";
            this.regionDownloadPanel.Size = new System.Drawing.Size(296, 53);
            this.regionDownloadPanel.TabIndex = 6;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(110, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(26, 10);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 5;
            this.pictureBox1.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("宋体", 9F);
            this.label4.Location = new System.Drawing.Point(9, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(101, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "选择行政区划下载";
            // 
            // CBX_AdministrativeDivision0
            // 
            this.CBX_AdministrativeDivision0.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBX_AdministrativeDivision0.Font = new System.Drawing.Font("宋体", 9F);
            this.CBX_AdministrativeDivision0.FormattingEnabled = true;
            this.CBX_AdministrativeDivision0.Location = new System.Drawing.Point(3, 23);
            this.CBX_AdministrativeDivision0.Name = "CBX_AdministrativeDivision0";
            this.CBX_AdministrativeDivision0.Size = new System.Drawing.Size(80, 20);
            this.CBX_AdministrativeDivision0.TabIndex = 0;
            this.CBX_AdministrativeDivision0.SelectedIndexChanged += new System.EventHandler(this.CBX_AdministrativeDivision_SelectedIndexChanged);
            // 
            // CBX_AdministrativeDivision1
            // 
            this.CBX_AdministrativeDivision1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBX_AdministrativeDivision1.Font = new System.Drawing.Font("宋体", 9F);
            this.CBX_AdministrativeDivision1.FormattingEnabled = true;
            this.CBX_AdministrativeDivision1.Location = new System.Drawing.Point(90, 23);
            this.CBX_AdministrativeDivision1.Name = "CBX_AdministrativeDivision1";
            this.CBX_AdministrativeDivision1.Size = new System.Drawing.Size(96, 20);
            this.CBX_AdministrativeDivision1.TabIndex = 0;
            this.CBX_AdministrativeDivision1.SelectedIndexChanged += new System.EventHandler(this.CBX_AdministrativeDivision_SelectedIndexChanged);
            // 
            // CBX_AdministrativeDivision2
            // 
            this.CBX_AdministrativeDivision2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBX_AdministrativeDivision2.Font = new System.Drawing.Font("宋体", 9F);
            this.CBX_AdministrativeDivision2.FormattingEnabled = true;
            this.CBX_AdministrativeDivision2.Location = new System.Drawing.Point(193, 23);
            this.CBX_AdministrativeDivision2.Name = "CBX_AdministrativeDivision2";
            this.CBX_AdministrativeDivision2.Size = new System.Drawing.Size(96, 20);
            this.CBX_AdministrativeDivision2.TabIndex = 0;
            this.CBX_AdministrativeDivision2.SelectedIndexChanged += new System.EventHandler(this.CBX_AdministrativeDivision_SelectedIndexChanged);
            // 
            // kmlDownloadButtonX
            // 
            this.kmlDownloadButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.kmlDownloadButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueShadow;
            this.kmlDownloadButtonX.Font = new System.Drawing.Font("宋体", 9F);
            this.kmlDownloadButtonX.Location = new System.Drawing.Point(208, 8);
            this.kmlDownloadButtonX.Name = "kmlDownloadButtonX";
            this.kmlDownloadButtonX.Size = new System.Drawing.Size(82, 34);
            this.kmlDownloadButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.kmlDownloadButtonX.Symbol = "\uF02F";
            this.kmlDownloadButtonX.SymbolSize = 11F;
            this.kmlDownloadButtonX.TabIndex = 9;
            this.kmlDownloadButtonX.Text = "读取Kml下载";
            this.kmlDownloadButtonX.Click += new System.EventHandler(this.kmlDownloadButtonX_Click);
            // 
            // polyDownloadButtonX
            // 
            this.polyDownloadButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.polyDownloadButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueShadow;
            this.polyDownloadButtonX.Font = new System.Drawing.Font("宋体", 9F);
            this.polyDownloadButtonX.Location = new System.Drawing.Point(111, 8);
            this.polyDownloadButtonX.Name = "polyDownloadButtonX";
            this.polyDownloadButtonX.Size = new System.Drawing.Size(83, 34);
            this.polyDownloadButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.polyDownloadButtonX.Symbol = "\uF02E";
            this.polyDownloadButtonX.SymbolSize = 12F;
            this.polyDownloadButtonX.TabIndex = 8;
            this.polyDownloadButtonX.Text = "画多边形下载";
            this.polyDownloadButtonX.Click += new System.EventHandler(this.polyDownloadButtonX_Click);
            // 
            // rectDownloadButtonX
            // 
            this.rectDownloadButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.rectDownloadButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueShadow;
            this.rectDownloadButtonX.Font = new System.Drawing.Font("宋体", 9F);
            this.rectDownloadButtonX.Location = new System.Drawing.Point(13, 8);
            this.rectDownloadButtonX.Name = "rectDownloadButtonX";
            this.rectDownloadButtonX.Size = new System.Drawing.Size(83, 34);
            this.rectDownloadButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.rectDownloadButtonX.Symbol = "\uF04D";
            this.rectDownloadButtonX.SymbolSize = 12F;
            this.rectDownloadButtonX.TabIndex = 7;
            this.rectDownloadButtonX.Text = "画框下载";
            this.rectDownloadButtonX.Click += new System.EventHandler(this.rectDownloadButtonX_Click);
            // 
            // superTabItem3
            // 
            this.superTabItem3.AttachedControl = this.superTabControlPanel3;
            this.superTabItem3.GlobalItem = false;
            this.superTabItem3.Name = "superTabItem3";
            this.superTabItem3.Text = "地图下载";
            this.superTabItem3.Click += new System.EventHandler(this.superTabItem3_Click);
            // 
            // superTabControlPanel4
            // 
            this.superTabControlPanel4.Controls.Add(this.cordsRectifyButtonX);
            this.superTabControlPanel4.Controls.Add(this.currentLatlngButtonX);
            this.superTabControlPanel4.Controls.Add(this.rectifyAboutButtonX);
            this.superTabControlPanel4.Controls.Add(this.rectifyButtonX);
            this.superTabControlPanel4.Controls.Add(this.rectifyRestultGotoButtonX);
            this.superTabControlPanel4.Controls.Add(this.rectifyGotoButtonX);
            this.superTabControlPanel4.Controls.Add(this.label7);
            this.superTabControlPanel4.Controls.Add(this.rectifyResultTextBoxX);
            this.superTabControlPanel4.Controls.Add(this.label5);
            this.superTabControlPanel4.Controls.Add(this.label6);
            this.superTabControlPanel4.Controls.Add(this.latText);
            this.superTabControlPanel4.Controls.Add(this.lngText);
            this.superTabControlPanel4.Controls.Add(this.WGS84ToGCJ02CheckBoxX);
            this.superTabControlPanel4.Controls.Add(this.GCJ02ToWGS84CheckBoxX);
            this.superTabControlPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel4.Location = new System.Drawing.Point(0, 0);
            this.superTabControlPanel4.Name = "superTabControlPanel4";
            this.superTabControlPanel4.Size = new System.Drawing.Size(302, 163);
            this.superTabControlPanel4.TabIndex = 0;
            this.superTabControlPanel4.TabItem = this.superTabItem4;
            // 
            // cordsRectifyButtonX
            // 
            this.cordsRectifyButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cordsRectifyButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.cordsRectifyButtonX.Font = new System.Drawing.Font("宋体", 9F);
            this.cordsRectifyButtonX.Location = new System.Drawing.Point(146, 82);
            this.cordsRectifyButtonX.Name = "cordsRectifyButtonX";
            this.cordsRectifyButtonX.Size = new System.Drawing.Size(84, 23);
            this.cordsRectifyButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.cordsRectifyButtonX.Symbol = "\uF14A";
            this.cordsRectifyButtonX.SymbolSize = 13F;
            this.cordsRectifyButtonX.TabIndex = 22;
            this.cordsRectifyButtonX.Text = "批量转换";
            this.cordsRectifyButtonX.Click += new System.EventHandler(this.cordsRectifyButtonX_Click);
            // 
            // currentLatlngButtonX
            // 
            this.currentLatlngButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.currentLatlngButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.currentLatlngButtonX.Font = new System.Drawing.Font("宋体", 9F);
            this.currentLatlngButtonX.Location = new System.Drawing.Point(236, 42);
            this.currentLatlngButtonX.Name = "currentLatlngButtonX";
            this.currentLatlngButtonX.Size = new System.Drawing.Size(21, 21);
            this.currentLatlngButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.currentLatlngButtonX.Symbol = "\uF060";
            this.currentLatlngButtonX.SymbolSize = 13F;
            this.currentLatlngButtonX.TabIndex = 21;
            this.currentLatlngButtonX.Tooltip = "获取当前坐标";
            this.currentLatlngButtonX.Click += new System.EventHandler(this.currentLatlngButtonX_Click);
            // 
            // rectifyAboutButtonX
            // 
            this.rectifyAboutButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.rectifyAboutButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.rectifyAboutButtonX.Font = new System.Drawing.Font("宋体", 9F);
            this.rectifyAboutButtonX.Location = new System.Drawing.Point(236, 4);
            this.rectifyAboutButtonX.Name = "rectifyAboutButtonX";
            this.rectifyAboutButtonX.Size = new System.Drawing.Size(49, 23);
            this.rectifyAboutButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.rectifyAboutButtonX.Symbol = "\uF128";
            this.rectifyAboutButtonX.SymbolSize = 13F;
            this.rectifyAboutButtonX.TabIndex = 20;
            this.rectifyAboutButtonX.Text = "说明";
            this.rectifyAboutButtonX.Click += new System.EventHandler(this.rectifyAboutButtonX_Click);
            // 
            // rectifyButtonX
            // 
            this.rectifyButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.rectifyButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.rectifyButtonX.Font = new System.Drawing.Font("宋体", 9F);
            this.rectifyButtonX.Location = new System.Drawing.Point(53, 82);
            this.rectifyButtonX.Name = "rectifyButtonX";
            this.rectifyButtonX.Size = new System.Drawing.Size(84, 23);
            this.rectifyButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.rectifyButtonX.Symbol = "\uF063";
            this.rectifyButtonX.SymbolSize = 13F;
            this.rectifyButtonX.TabIndex = 19;
            this.rectifyButtonX.Text = "转换";
            this.rectifyButtonX.Click += new System.EventHandler(this.rectifyButtonX_Click);
            // 
            // rectifyRestultGotoButtonX
            // 
            this.rectifyRestultGotoButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.rectifyRestultGotoButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.rectifyRestultGotoButtonX.Font = new System.Drawing.Font("宋体", 9F);
            this.rectifyRestultGotoButtonX.Location = new System.Drawing.Point(263, 111);
            this.rectifyRestultGotoButtonX.Name = "rectifyRestultGotoButtonX";
            this.rectifyRestultGotoButtonX.Size = new System.Drawing.Size(21, 21);
            this.rectifyRestultGotoButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.rectifyRestultGotoButtonX.Symbol = "\uF08D";
            this.rectifyRestultGotoButtonX.SymbolSize = 13F;
            this.rectifyRestultGotoButtonX.TabIndex = 18;
            this.rectifyRestultGotoButtonX.Click += new System.EventHandler(this.rectifyRestultGotoButtonX_Click);
            // 
            // rectifyGotoButtonX
            // 
            this.rectifyGotoButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.rectifyGotoButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.rectifyGotoButtonX.Font = new System.Drawing.Font("宋体", 9F);
            this.rectifyGotoButtonX.Location = new System.Drawing.Point(263, 42);
            this.rectifyGotoButtonX.Name = "rectifyGotoButtonX";
            this.rectifyGotoButtonX.Size = new System.Drawing.Size(21, 21);
            this.rectifyGotoButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.rectifyGotoButtonX.Symbol = "\uF08D";
            this.rectifyGotoButtonX.SymbolSize = 13F;
            this.rectifyGotoButtonX.TabIndex = 17;
            this.rectifyGotoButtonX.Click += new System.EventHandler(this.rectifyGotoButtonX_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.White;
            this.label7.Font = new System.Drawing.Font("宋体", 9F);
            this.label7.Location = new System.Drawing.Point(21, 116);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 16;
            this.label7.Text = "结果";
            // 
            // rectifyResultTextBoxX
            // 
            this.rectifyResultTextBoxX.AcceptsTab = true;
            this.rectifyResultTextBoxX.BackColor = System.Drawing.Color.White;
            this.rectifyResultTextBoxX.Border.Class = "TextBoxBorder";
            this.rectifyResultTextBoxX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rectifyResultTextBoxX.DisabledBackColor = System.Drawing.Color.White;
            this.rectifyResultTextBoxX.Font = new System.Drawing.Font("宋体", 9F);
            this.rectifyResultTextBoxX.ForeColor = System.Drawing.Color.Black;
            this.rectifyResultTextBoxX.Location = new System.Drawing.Point(53, 111);
            this.rectifyResultTextBoxX.Name = "rectifyResultTextBoxX";
            this.rectifyResultTextBoxX.Size = new System.Drawing.Size(204, 21);
            this.rectifyResultTextBoxX.TabIndex = 15;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Font = new System.Drawing.Font("宋体", 9F);
            this.label5.Location = new System.Drawing.Point(21, 32);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(29, 12);
            this.label5.TabIndex = 14;
            this.label5.Text = "经度";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.White;
            this.label6.Font = new System.Drawing.Font("宋体", 9F);
            this.label6.Location = new System.Drawing.Point(21, 60);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(29, 12);
            this.label6.TabIndex = 13;
            this.label6.Text = "纬度";
            // 
            // latText
            // 
            this.latText.AcceptsTab = true;
            this.latText.BackColor = System.Drawing.Color.White;
            this.latText.Border.Class = "TextBoxBorder";
            this.latText.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.latText.DisabledBackColor = System.Drawing.Color.White;
            this.latText.Font = new System.Drawing.Font("宋体", 9F);
            this.latText.ForeColor = System.Drawing.Color.Black;
            this.latText.Location = new System.Drawing.Point(53, 55);
            this.latText.Name = "latText";
            this.latText.Size = new System.Drawing.Size(177, 21);
            this.latText.TabIndex = 11;
            // 
            // lngText
            // 
            this.lngText.AcceptsTab = true;
            this.lngText.BackColor = System.Drawing.Color.White;
            this.lngText.Border.Class = "TextBoxBorder";
            this.lngText.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lngText.DisabledBackColor = System.Drawing.Color.White;
            this.lngText.Font = new System.Drawing.Font("宋体", 9F);
            this.lngText.ForeColor = System.Drawing.Color.Black;
            this.lngText.Location = new System.Drawing.Point(53, 27);
            this.lngText.Name = "lngText";
            this.lngText.Size = new System.Drawing.Size(177, 21);
            this.lngText.TabIndex = 12;
            // 
            // WGS84ToGCJ02CheckBoxX
            // 
            this.WGS84ToGCJ02CheckBoxX.BackColor = System.Drawing.Color.Transparent;
            this.WGS84ToGCJ02CheckBoxX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.WGS84ToGCJ02CheckBoxX.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.WGS84ToGCJ02CheckBoxX.Font = new System.Drawing.Font("宋体", 9F);
            this.WGS84ToGCJ02CheckBoxX.Location = new System.Drawing.Point(128, 3);
            this.WGS84ToGCJ02CheckBoxX.Name = "WGS84ToGCJ02CheckBoxX";
            this.WGS84ToGCJ02CheckBoxX.Size = new System.Drawing.Size(102, 23);
            this.WGS84ToGCJ02CheckBoxX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.WGS84ToGCJ02CheckBoxX.TabIndex = 1;
            this.WGS84ToGCJ02CheckBoxX.Text = "WGS84转GCJ-02";
            this.WGS84ToGCJ02CheckBoxX.CheckedChanged += new System.EventHandler(this.notRectifyCheckBoxX_CheckedChanged);
            // 
            // GCJ02ToWGS84CheckBoxX
            // 
            this.GCJ02ToWGS84CheckBoxX.BackColor = System.Drawing.Color.Transparent;
            this.GCJ02ToWGS84CheckBoxX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.GCJ02ToWGS84CheckBoxX.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.GCJ02ToWGS84CheckBoxX.Checked = true;
            this.GCJ02ToWGS84CheckBoxX.CheckState = System.Windows.Forms.CheckState.Checked;
            this.GCJ02ToWGS84CheckBoxX.CheckValue = "Y";
            this.GCJ02ToWGS84CheckBoxX.Font = new System.Drawing.Font("宋体", 9F);
            this.GCJ02ToWGS84CheckBoxX.Location = new System.Drawing.Point(20, 3);
            this.GCJ02ToWGS84CheckBoxX.Name = "GCJ02ToWGS84CheckBoxX";
            this.GCJ02ToWGS84CheckBoxX.Size = new System.Drawing.Size(102, 23);
            this.GCJ02ToWGS84CheckBoxX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.GCJ02ToWGS84CheckBoxX.TabIndex = 0;
            this.GCJ02ToWGS84CheckBoxX.Text = "GCJ-02转WGS84";
            this.GCJ02ToWGS84CheckBoxX.CheckedChanged += new System.EventHandler(this.rectifyCheckBoxX_CheckedChanged);
            // 
            // superTabItem4
            // 
            this.superTabItem4.AttachedControl = this.superTabControlPanel4;
            this.superTabItem4.GlobalItem = false;
            this.superTabItem4.Name = "superTabItem4";
            this.superTabItem4.Text = "坐标纠偏";
            this.superTabItem4.Click += new System.EventHandler(this.superTabItem4_Click);
            // 
            // superTabControlPanel2
            // 
            this.superTabControlPanel2.Controls.Add(this.label3);
            this.superTabControlPanel2.Controls.Add(this.queryResultList);
            this.superTabControlPanel2.Controls.Add(this.queryBySouSouButton);
            this.superTabControlPanel2.Controls.Add(this.queryText);
            this.superTabControlPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel2.Location = new System.Drawing.Point(0, 0);
            this.superTabControlPanel2.Name = "superTabControlPanel2";
            this.superTabControlPanel2.Size = new System.Drawing.Size(302, 163);
            this.superTabControlPanel2.TabIndex = 0;
            this.superTabControlPanel2.TabItem = this.superTabItem2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.White;
            this.label3.Font = new System.Drawing.Font("宋体", 9F);
            this.label3.Location = new System.Drawing.Point(21, 14);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 11;
            this.label3.Text = "地址";
            // 
            // queryResultList
            // 
            this.queryResultList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.queryResultList.Font = new System.Drawing.Font("宋体", 9F);
            this.queryResultList.FormattingEnabled = true;
            this.queryResultList.HorizontalScrollbar = true;
            this.queryResultList.ItemHeight = 12;
            this.queryResultList.Location = new System.Drawing.Point(13, 68);
            this.queryResultList.Name = "queryResultList";
            this.queryResultList.Size = new System.Drawing.Size(272, 88);
            this.queryResultList.TabIndex = 9;
            this.queryResultList.Visible = false;
            this.queryResultList.SelectedIndexChanged += new System.EventHandler(this.queryResultList_SelectedIndexChanged);
            // 
            // queryBySouSouButton
            // 
            this.queryBySouSouButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.queryBySouSouButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.queryBySouSouButton.Font = new System.Drawing.Font("宋体", 9F);
            this.queryBySouSouButton.Location = new System.Drawing.Point(199, 9);
            this.queryBySouSouButton.Name = "queryBySouSouButton";
            this.queryBySouSouButton.Size = new System.Drawing.Size(78, 23);
            this.queryBySouSouButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.queryBySouSouButton.Symbol = "\uF002";
            this.queryBySouSouButton.SymbolSize = 13F;
            this.queryBySouSouButton.TabIndex = 8;
            this.queryBySouSouButton.Text = "查询";
            this.queryBySouSouButton.Click += new System.EventHandler(this.queryBySouSouButton_Click);
            // 
            // queryText
            // 
            this.queryText.AcceptsTab = true;
            this.queryText.BackColor = System.Drawing.Color.White;
            this.queryText.Border.Class = "TextBoxBorder";
            this.queryText.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.queryText.DisabledBackColor = System.Drawing.Color.White;
            this.queryText.Font = new System.Drawing.Font("宋体", 9F);
            this.queryText.ForeColor = System.Drawing.Color.Black;
            this.queryText.Location = new System.Drawing.Point(56, 10);
            this.queryText.Name = "queryText";
            this.queryText.Size = new System.Drawing.Size(137, 21);
            this.queryText.TabIndex = 7;
            this.queryText.Text = "北京";
            // 
            // superTabItem2
            // 
            this.superTabItem2.AttachedControl = this.superTabControlPanel2;
            this.superTabItem2.GlobalItem = false;
            this.superTabItem2.Name = "superTabItem2";
            this.superTabItem2.Text = "地址定位";
            this.superTabItem2.Click += new System.EventHandler(this.superTabItem2_Click);
            // 
            // superTabControlPanel1
            // 
            this.superTabControlPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.superTabControlPanel1.Controls.Add(this.copyCurrentLaLngButtonX);
            this.superTabControlPanel1.Controls.Add(this.addressTextBoxX);
            this.superTabControlPanel1.Controls.Add(this.queryAddressButtonX);
            this.superTabControlPanel1.Controls.Add(this.currentLatLonButton);
            this.superTabControlPanel1.Controls.Add(this.latlngFormatChange);
            this.superTabControlPanel1.Controls.Add(this.label1);
            this.superTabControlPanel1.Controls.Add(this.label2);
            this.superTabControlPanel1.Controls.Add(this.gotoButton);
            this.superTabControlPanel1.Controls.Add(this.latCurrentText);
            this.superTabControlPanel1.Controls.Add(this.lngCurrentText);
            this.superTabControlPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.superTabControlPanel1.Location = new System.Drawing.Point(0, 0);
            this.superTabControlPanel1.Name = "superTabControlPanel1";
            this.superTabControlPanel1.Size = new System.Drawing.Size(302, 163);
            this.superTabControlPanel1.TabIndex = 1;
            this.superTabControlPanel1.TabItem = this.superTabItem1;
            // 
            // copyCurrentLaLngButtonX
            // 
            this.copyCurrentLaLngButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.copyCurrentLaLngButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.copyCurrentLaLngButtonX.Font = new System.Drawing.Font("宋体", 9F);
            this.copyCurrentLaLngButtonX.Location = new System.Drawing.Point(263, 4);
            this.copyCurrentLaLngButtonX.Name = "copyCurrentLaLngButtonX";
            this.copyCurrentLaLngButtonX.Size = new System.Drawing.Size(15, 51);
            this.copyCurrentLaLngButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.copyCurrentLaLngButtonX.Symbol = "\uF0C5";
            this.copyCurrentLaLngButtonX.SymbolSize = 12F;
            this.copyCurrentLaLngButtonX.TabIndex = 18;
            this.copyCurrentLaLngButtonX.Tooltip = "复制";
            this.copyCurrentLaLngButtonX.Click += new System.EventHandler(this.copyCurrentLaLngButtonX_Click);
            // 
            // addressTextBoxX
            // 
            this.addressTextBoxX.BackColor = System.Drawing.Color.White;
            this.addressTextBoxX.Border.Class = "TextBoxBorder";
            this.addressTextBoxX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.addressTextBoxX.DisabledBackColor = System.Drawing.Color.White;
            this.addressTextBoxX.ForeColor = System.Drawing.Color.Black;
            this.addressTextBoxX.Location = new System.Drawing.Point(12, 89);
            this.addressTextBoxX.Multiline = true;
            this.addressTextBoxX.Name = "addressTextBoxX";
            this.addressTextBoxX.PreventEnterBeep = true;
            this.addressTextBoxX.Size = new System.Drawing.Size(266, 41);
            this.addressTextBoxX.TabIndex = 17;
            this.addressTextBoxX.Visible = false;
            // 
            // queryAddressButtonX
            // 
            this.queryAddressButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.queryAddressButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.queryAddressButtonX.Font = new System.Drawing.Font("宋体", 9F);
            this.queryAddressButtonX.Location = new System.Drawing.Point(211, 60);
            this.queryAddressButtonX.Name = "queryAddressButtonX";
            this.queryAddressButtonX.Size = new System.Drawing.Size(68, 23);
            this.queryAddressButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.queryAddressButtonX.Symbol = "\uF002";
            this.queryAddressButtonX.SymbolSize = 13F;
            this.queryAddressButtonX.TabIndex = 16;
            this.queryAddressButtonX.Text = "查询";
            this.queryAddressButtonX.Click += new System.EventHandler(this.queryAddressButtonX_Click);
            // 
            // currentLatLonButton
            // 
            this.currentLatLonButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.currentLatLonButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.currentLatLonButton.Font = new System.Drawing.Font("宋体", 9F);
            this.currentLatLonButton.Location = new System.Drawing.Point(12, 60);
            this.currentLatLonButton.Name = "currentLatLonButton";
            this.currentLatLonButton.Size = new System.Drawing.Size(119, 23);
            this.currentLatLonButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.currentLatLonButton.Symbol = "\uF062";
            this.currentLatLonButton.SymbolSize = 13F;
            this.currentLatLonButton.TabIndex = 15;
            this.currentLatLonButton.Text = "获取当前坐标";
            this.currentLatLonButton.Click += new System.EventHandler(this.currentLatLonButton_Click);
            // 
            // latlngFormatChange
            // 
            this.latlngFormatChange.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.latlngFormatChange.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.latlngFormatChange.Font = new System.Drawing.Font("宋体", 9F);
            this.latlngFormatChange.Location = new System.Drawing.Point(242, 4);
            this.latlngFormatChange.Name = "latlngFormatChange";
            this.latlngFormatChange.Size = new System.Drawing.Size(15, 51);
            this.latlngFormatChange.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.latlngFormatChange.Symbol = "\uF0D0";
            this.latlngFormatChange.SymbolSize = 12F;
            this.latlngFormatChange.TabIndex = 12;
            this.latlngFormatChange.Tooltip = "经纬度-度分秒格式转换";
            this.latlngFormatChange.Click += new System.EventHandler(this.latlngFormatChange_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Font = new System.Drawing.Font("宋体", 9F);
            this.label1.Location = new System.Drawing.Point(11, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "经度";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.White;
            this.label2.Font = new System.Drawing.Font("宋体", 9F);
            this.label2.Location = new System.Drawing.Point(11, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 9;
            this.label2.Text = "纬度";
            // 
            // gotoButton
            // 
            this.gotoButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.gotoButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.gotoButton.Font = new System.Drawing.Font("宋体", 9F);
            this.gotoButton.Location = new System.Drawing.Point(137, 60);
            this.gotoButton.Name = "gotoButton";
            this.gotoButton.Size = new System.Drawing.Size(68, 23);
            this.gotoButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.gotoButton.Symbol = "\uF124";
            this.gotoButton.SymbolSize = 13F;
            this.gotoButton.TabIndex = 8;
            this.gotoButton.Text = "定位";
            this.gotoButton.Click += new System.EventHandler(this.gotoButton_Click);
            // 
            // latCurrentText
            // 
            this.latCurrentText.AcceptsTab = true;
            this.latCurrentText.BackColor = System.Drawing.Color.White;
            this.latCurrentText.Border.Class = "TextBoxBorder";
            this.latCurrentText.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.latCurrentText.DisabledBackColor = System.Drawing.Color.White;
            this.latCurrentText.Font = new System.Drawing.Font("宋体", 9F);
            this.latCurrentText.ForeColor = System.Drawing.Color.Black;
            this.latCurrentText.Location = new System.Drawing.Point(46, 31);
            this.latCurrentText.Name = "latCurrentText";
            this.latCurrentText.Size = new System.Drawing.Size(190, 21);
            this.latCurrentText.TabIndex = 6;
            // 
            // lngCurrentText
            // 
            this.lngCurrentText.AcceptsTab = true;
            this.lngCurrentText.BackColor = System.Drawing.Color.White;
            this.lngCurrentText.Border.Class = "TextBoxBorder";
            this.lngCurrentText.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lngCurrentText.DisabledBackColor = System.Drawing.Color.White;
            this.lngCurrentText.Font = new System.Drawing.Font("宋体", 9F);
            this.lngCurrentText.ForeColor = System.Drawing.Color.Black;
            this.lngCurrentText.Location = new System.Drawing.Point(46, 3);
            this.lngCurrentText.Name = "lngCurrentText";
            this.lngCurrentText.Size = new System.Drawing.Size(190, 21);
            this.lngCurrentText.TabIndex = 7;
            // 
            // superTabItem1
            // 
            this.superTabItem1.AttachedControl = this.superTabControlPanel1;
            this.superTabItem1.GlobalItem = false;
            this.superTabItem1.Name = "superTabItem1";
            this.superTabItem1.Text = "坐标定位";
            this.superTabItem1.Click += new System.EventHandler(this.superTabItem1_Click);
            // 
            // gMapControl
            // 
            this.gMapControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gMapControl.BackColor = System.Drawing.SystemColors.Control;
            this.gMapControl.Bearing = 0F;
            this.gMapControl.CanDragMap = true;
            this.gMapControl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.gMapControl.EmptyTileColor = System.Drawing.Color.Navy;
            this.gMapControl.GrayScaleMode = false;
            this.gMapControl.HelperLineOption = GalbeRo.WindowsForms.HelperLineOptions.DontShowHelperLine;
            this.gMapControl.LevelsKeepInMemmory = 5;
            this.gMapControl.Location = new System.Drawing.Point(-3, 3);
            this.gMapControl.MarkersEnabled = true;
            this.gMapControl.MaxZoom = 20;
            this.gMapControl.MinZoom = 2;
            this.gMapControl.MouseWheelZoomType = GalbeRo.MouseWheelZoomType.MousePositionAndCenter;
            this.gMapControl.Name = "gMapControl";
            this.gMapControl.NegativeMode = false;
            this.gMapControl.PolygonsEnabled = true;
            this.gMapControl.RetryLoadTile = 0;
            this.gMapControl.RoutesEnabled = true;
            this.gMapControl.ScaleMode = GalbeRo.WindowsForms.ScaleModes.Integer;
            this.gMapControl.SelectedAreaFillColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(65)))), ((int)(((byte)(105)))), ((int)(((byte)(225)))));
            this.gMapControl.ShowTileGridLines = false;
            this.gMapControl.Size = new System.Drawing.Size(1169, 463);
            this.gMapControl.TabIndex = 0;
            this.gMapControl.ToolBar = GalbeRo.WindowsForms.MapToolBar.None;
            this.gMapControl.Zoom = 2D;
            // 
            // MapTabControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.expandableSplitter1);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.clearButtonX);
            this.Controls.Add(this.panButtonX);
            this.Controls.Add(this.fullExtentButtonX);
            this.Controls.Add(this.expandableSplitter2);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.cityChangeGroupPanel);
            this.Controls.Add(this.bar1);
            this.Controls.Add(this.refreshButtonX);
            this.Controls.Add(this.historyMapGroupPanel);
            this.Controls.Add(this.zoomOutButtonX);
            this.Controls.Add(this.zoomInButtonX);
            this.Controls.Add(this.gpbx_SelectKMLPolygon);
            this.Controls.Add(this.expandablePanel2);
            this.Controls.Add(this.gMapControl);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MapTabControl";
            this.Size = new System.Drawing.Size(1166, 466);
            this.Load += new System.EventHandler(this.MapTabControl_Load);
            this.panelEx1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layersControlTree)).EndInit();
            this.gpbx_SelectKMLPolygon.ResumeLayout(false);
            this.historyMapGroupPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.cityChangeGroupPanel.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.panelEx2.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.poiQueryWaitPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.poiResultDataGridViewX)).EndInit();
            this.panel1.ResumeLayout(false);
            this.layerStyleGroupBox.ResumeLayout(false);
            this.layerStyleGroupBox.PerformLayout();
            this.administrativeDivisionPanel.ResumeLayout(false);
            this.expandablePanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
            this.superTabControl1.ResumeLayout(false);
            this.superTabControlPanel3.ResumeLayout(false);
            this.regionDownloadPanel.ResumeLayout(false);
            this.regionDownloadPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.superTabControlPanel4.ResumeLayout(false);
            this.superTabControlPanel4.PerformLayout();
            this.superTabControlPanel2.ResumeLayout(false);
            this.superTabControlPanel2.PerformLayout();
            this.superTabControlPanel1.ResumeLayout(false);
            this.superTabControlPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
