namespace GalbeRo.UI.MetroForms.Controls
{
    partial class SettingControl
    {
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.buttonX = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.cacheSwichButton = new DevComponents.DotNetBar.Controls.SwitchButton();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.clearCachebutton = new DevComponents.DotNetBar.ButtonX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.clearPOICachebutton = new DevComponents.DotNetBar.ButtonX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.colorPickerButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.labelX16 = new DevComponents.DotNetBar.LabelX();
            this.gridColorPickerButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.labelX18 = new DevComponents.DotNetBar.LabelX();
            this.gridTextColorPickerButton = new DevComponents.DotNetBar.ColorPickerButton();
            this.labelX19 = new DevComponents.DotNetBar.LabelX();
            this.downloadFillSwitchButton = new DevComponents.DotNetBar.Controls.SwitchButton();
            this.labelX20 = new DevComponents.DotNetBar.LabelX();
            this.labelX13 = new DevComponents.DotNetBar.LabelX();
            this.maxDownloadTasksSlider = new DevComponents.DotNetBar.Controls.Slider();
            this.labelX12 = new DevComponents.DotNetBar.LabelX();
            this.downloadPathTextBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.browseDownloadPathButtonX = new DevComponents.DotNetBar.ButtonX();
            this.labelX21 = new DevComponents.DotNetBar.LabelX();
            this.exportPathTextBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.browseExportPathButtonX = new DevComponents.DotNetBar.ButtonX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.CBXWebProxyEnabled = new DevComponents.DotNetBar.Controls.SwitchButton();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.GPanelWebProxy = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.webProxyLabelX = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.TBXWebProxyUrl1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.TBXWebProxyPort1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.webProxyCheckBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX14 = new DevComponents.DotNetBar.LabelX();
            this.TBXWebProxyUrl2 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.TBXWebProxyPort2 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.webProxyCheckBoxX2 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX23 = new DevComponents.DotNetBar.LabelX();
            this.TBXWebProxyUrl3 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.TBXWebProxyPort3 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.webProxyCheckBoxX3 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.groupPanel1 = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.TBXServerIP = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.TBXServerPort = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX15 = new DevComponents.DotNetBar.LabelX();
            this.featuresDispPerformanceSwitchButton = new DevComponents.DotNetBar.Controls.SwitchButton();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.GPanelPerformance = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.fdpPointTextBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX22 = new DevComponents.DotNetBar.LabelX();
            this.fdpLineTextBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX17 = new DevComponents.DotNetBar.LabelX();
            this.fdpPolygonTextBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.labelX24 = new DevComponents.DotNetBar.LabelX();
            this.douglasDTextBoxX = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.saveButtonX = new DevComponents.DotNetBar.ButtonX();
            this.superTooltip = new DevComponents.DotNetBar.SuperTooltip();
            this.highlighter = new DevComponents.DotNetBar.Validator.Highlighter();
            this.panelEx1.SuspendLayout();
            this.GPanelWebProxy.SuspendLayout();
            this.groupPanel1.SuspendLayout();
            this.GPanelPerformance.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.AutoScroll = true;
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.panelEx1.Controls.Add(this.labelX6);
            this.panelEx1.Controls.Add(this.buttonX);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Controls.Add(this.cacheSwichButton);
            this.panelEx1.Controls.Add(this.labelX2);
            this.panelEx1.Controls.Add(this.clearCachebutton);
            this.panelEx1.Controls.Add(this.labelX5);
            this.panelEx1.Controls.Add(this.clearPOICachebutton);
            this.panelEx1.Controls.Add(this.labelX3);
            this.panelEx1.Controls.Add(this.colorPickerButton);
            this.panelEx1.Controls.Add(this.labelX16);
            this.panelEx1.Controls.Add(this.gridColorPickerButton);
            this.panelEx1.Controls.Add(this.labelX18);
            this.panelEx1.Controls.Add(this.gridTextColorPickerButton);
            this.panelEx1.Controls.Add(this.labelX19);
            this.panelEx1.Controls.Add(this.downloadFillSwitchButton);
            this.panelEx1.Controls.Add(this.labelX20);
            this.panelEx1.Controls.Add(this.labelX13);
            this.panelEx1.Controls.Add(this.maxDownloadTasksSlider);
            this.panelEx1.Controls.Add(this.labelX12);
            this.panelEx1.Controls.Add(this.downloadPathTextBoxX);
            this.panelEx1.Controls.Add(this.browseDownloadPathButtonX);
            this.panelEx1.Controls.Add(this.labelX21);
            this.panelEx1.Controls.Add(this.exportPathTextBoxX);
            this.panelEx1.Controls.Add(this.browseExportPathButtonX);
            this.panelEx1.Controls.Add(this.labelX7);
            this.panelEx1.Controls.Add(this.CBXWebProxyEnabled);
            this.panelEx1.Controls.Add(this.buttonX1);
            this.panelEx1.Controls.Add(this.GPanelWebProxy);
            this.panelEx1.Controls.Add(this.groupPanel1);
            this.panelEx1.Controls.Add(this.labelX15);
            this.panelEx1.Controls.Add(this.featuresDispPerformanceSwitchButton);
            this.panelEx1.Controls.Add(this.buttonX2);
            this.panelEx1.Controls.Add(this.GPanelPerformance);
            this.panelEx1.Controls.Add(this.saveButtonX);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(580, 790);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // labelX6
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Font = new System.Drawing.Font("新宋体", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX6.Location = new System.Drawing.Point(16, 10);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(236, 40);
            this.labelX6.TabIndex = 0;
            this.labelX6.Text = "设置";
            // 
            // buttonX
            // 
            this.buttonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonX.Location = new System.Drawing.Point(470, 14);
            this.buttonX.Name = "buttonX";
            this.buttonX.Size = new System.Drawing.Size(79, 25);
            this.buttonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.buttonX.Symbol = "\uF053";
            this.buttonX.SymbolSize = 13F;
            this.buttonX.TabIndex = 1;
            this.buttonX.Text = "返回";
            this.buttonX.Tooltip = "关闭设置";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(20, 60);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(120, 23);
            this.labelX1.TabIndex = 2;
            this.labelX1.Text = "使用地图缓存";
            // 
            // cacheSwichButton
            // 
            this.cacheSwichButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cacheSwichButton.Location = new System.Drawing.Point(150, 60);
            this.cacheSwichButton.Name = "cacheSwichButton";
            this.cacheSwichButton.OffText = "关";
            this.cacheSwichButton.OnText = "开";
            this.cacheSwichButton.Size = new System.Drawing.Size(66, 22);
            this.cacheSwichButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cacheSwichButton.TabIndex = 3;
            this.cacheSwichButton.Value = true;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(20, 90);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(120, 23);
            this.labelX2.TabIndex = 4;
            this.labelX2.Text = "地图缓存";
            // 
            // clearCachebutton
            // 
            this.clearCachebutton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.clearCachebutton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.clearCachebutton.Location = new System.Drawing.Point(150, 90);
            this.clearCachebutton.Name = "clearCachebutton";
            this.clearCachebutton.Size = new System.Drawing.Size(110, 25);
            this.clearCachebutton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.clearCachebutton.TabIndex = 5;
            this.clearCachebutton.Text = "清除地图缓存";
            this.clearCachebutton.Click += new System.EventHandler(this.clearCachebutton_Click);
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(20, 120);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(120, 23);
            this.labelX5.TabIndex = 6;
            this.labelX5.Text = "POI缓存";
            // 
            // clearPOICachebutton
            // 
            this.clearPOICachebutton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.clearPOICachebutton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.clearPOICachebutton.Location = new System.Drawing.Point(150, 120);
            this.clearPOICachebutton.Name = "clearPOICachebutton";
            this.clearPOICachebutton.Size = new System.Drawing.Size(110, 25);
            this.clearPOICachebutton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.clearPOICachebutton.TabIndex = 7;
            this.clearPOICachebutton.Text = "清除POI缓存";
            this.clearPOICachebutton.Click += new System.EventHandler(this.clearPOICachebutton_Click);
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(20, 155);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(120, 23);
            this.labelX3.TabIndex = 8;
            this.labelX3.Text = "无数据瓦片颜色";
            // 
            // colorPickerButton
            // 
            this.colorPickerButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.colorPickerButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.colorPickerButton.Location = new System.Drawing.Point(150, 155);
            this.colorPickerButton.Name = "colorPickerButton";
            this.colorPickerButton.Size = new System.Drawing.Size(60, 23);
            this.colorPickerButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.colorPickerButton.TabIndex = 9;
            // 
            // labelX16
            // 
            this.labelX16.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX16.Location = new System.Drawing.Point(20, 185);
            this.labelX16.Name = "labelX16";
            this.labelX16.Size = new System.Drawing.Size(120, 23);
            this.labelX16.TabIndex = 10;
            this.labelX16.Text = "网格线颜色";
            // 
            // gridColorPickerButton
            // 
            this.gridColorPickerButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.gridColorPickerButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.gridColorPickerButton.Location = new System.Drawing.Point(150, 185);
            this.gridColorPickerButton.Name = "gridColorPickerButton";
            this.gridColorPickerButton.Size = new System.Drawing.Size(60, 23);
            this.gridColorPickerButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gridColorPickerButton.TabIndex = 11;
            // 
            // labelX18
            // 
            this.labelX18.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX18.Location = new System.Drawing.Point(20, 215);
            this.labelX18.Name = "labelX18";
            this.labelX18.Size = new System.Drawing.Size(120, 23);
            this.labelX18.TabIndex = 12;
            this.labelX18.Text = "网格文字颜色";
            // 
            // gridTextColorPickerButton
            // 
            this.gridTextColorPickerButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.gridTextColorPickerButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.gridTextColorPickerButton.Location = new System.Drawing.Point(150, 215);
            this.gridTextColorPickerButton.Name = "gridTextColorPickerButton";
            this.gridTextColorPickerButton.Size = new System.Drawing.Size(60, 23);
            this.gridTextColorPickerButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.gridTextColorPickerButton.TabIndex = 13;
            // 
            // labelX19
            // 
            this.labelX19.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX19.Location = new System.Drawing.Point(20, 250);
            this.labelX19.Name = "labelX19";
            this.labelX19.Size = new System.Drawing.Size(120, 23);
            this.labelX19.TabIndex = 14;
            this.labelX19.Text = "下载补全";
            // 
            // downloadFillSwitchButton
            // 
            this.downloadFillSwitchButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.downloadFillSwitchButton.Location = new System.Drawing.Point(150, 250);
            this.downloadFillSwitchButton.Name = "downloadFillSwitchButton";
            this.downloadFillSwitchButton.OffText = "关";
            this.downloadFillSwitchButton.OnText = "开";
            this.downloadFillSwitchButton.Size = new System.Drawing.Size(66, 22);
            this.downloadFillSwitchButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.downloadFillSwitchButton.TabIndex = 15;
            // 
            // labelX20
            // 
            this.labelX20.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX20.ForeColor = System.Drawing.Color.Gray;
            this.labelX20.Location = new System.Drawing.Point(225, 250);
            this.labelX20.Name = "labelX20";
            this.labelX20.Size = new System.Drawing.Size(330, 23);
            this.labelX20.TabIndex = 16;
            this.labelX20.Text = "下载不到的瓦片以无数据瓦片颜色补全";
            // 
            // labelX13
            // 
            this.labelX13.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX13.Location = new System.Drawing.Point(20, 280);
            this.labelX13.Name = "labelX13";
            this.labelX13.Size = new System.Drawing.Size(120, 23);
            this.labelX13.TabIndex = 17;
            this.labelX13.Text = "最大下载任务数";
            // 
            // maxDownloadTasksSlider
            // 
            this.maxDownloadTasksSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.maxDownloadTasksSlider.Location = new System.Drawing.Point(150, 280);
            this.maxDownloadTasksSlider.Maximum = 20;
            this.maxDownloadTasksSlider.Minimum = 2;
            this.maxDownloadTasksSlider.Name = "maxDownloadTasksSlider";
            this.maxDownloadTasksSlider.Size = new System.Drawing.Size(220, 23);
            this.maxDownloadTasksSlider.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.maxDownloadTasksSlider.TabIndex = 18;
            this.maxDownloadTasksSlider.Text = "8";
            this.maxDownloadTasksSlider.Value = 8;
            this.maxDownloadTasksSlider.ValueChanged += new System.EventHandler(this.maxDownloadTasksSlider_ValueChanged);
            // 
            // labelX12
            // 
            this.labelX12.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX12.Location = new System.Drawing.Point(20, 310);
            this.labelX12.Name = "labelX12";
            this.labelX12.Size = new System.Drawing.Size(120, 23);
            this.labelX12.TabIndex = 19;
            this.labelX12.Text = "下载目录";
            // 
            // downloadPathTextBoxX
            // 
            this.downloadPathTextBoxX.Border.Class = "TextBoxBorder";
            this.downloadPathTextBoxX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.downloadPathTextBoxX.Location = new System.Drawing.Point(150, 311);
            this.downloadPathTextBoxX.Name = "downloadPathTextBoxX";
            this.downloadPathTextBoxX.Size = new System.Drawing.Size(330, 21);
            this.downloadPathTextBoxX.TabIndex = 20;
            // 
            // browseDownloadPathButtonX
            // 
            this.browseDownloadPathButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.browseDownloadPathButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.browseDownloadPathButtonX.Location = new System.Drawing.Point(486, 309);
            this.browseDownloadPathButtonX.Name = "browseDownloadPathButtonX";
            this.browseDownloadPathButtonX.Size = new System.Drawing.Size(63, 25);
            this.browseDownloadPathButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.browseDownloadPathButtonX.TabIndex = 21;
            this.browseDownloadPathButtonX.Text = "浏览";
            this.browseDownloadPathButtonX.Click += new System.EventHandler(this.browseDownloadPathButtonX_Click);
            // 
            // labelX21
            // 
            this.labelX21.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX21.Location = new System.Drawing.Point(20, 340);
            this.labelX21.Name = "labelX21";
            this.labelX21.Size = new System.Drawing.Size(120, 23);
            this.labelX21.TabIndex = 22;
            this.labelX21.Text = "导出目录";
            // 
            // exportPathTextBoxX
            // 
            this.exportPathTextBoxX.Border.Class = "TextBoxBorder";
            this.exportPathTextBoxX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.exportPathTextBoxX.Location = new System.Drawing.Point(150, 341);
            this.exportPathTextBoxX.Name = "exportPathTextBoxX";
            this.exportPathTextBoxX.Size = new System.Drawing.Size(330, 21);
            this.exportPathTextBoxX.TabIndex = 23;
            // 
            // browseExportPathButtonX
            // 
            this.browseExportPathButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.browseExportPathButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.browseExportPathButtonX.Location = new System.Drawing.Point(486, 339);
            this.browseExportPathButtonX.Name = "browseExportPathButtonX";
            this.browseExportPathButtonX.Size = new System.Drawing.Size(63, 25);
            this.browseExportPathButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.browseExportPathButtonX.TabIndex = 24;
            this.browseExportPathButtonX.Text = "浏览";
            this.browseExportPathButtonX.Click += new System.EventHandler(this.browseExportPathButtonX_Click);
            // 
            // labelX7
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(20, 375);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(120, 23);
            this.labelX7.TabIndex = 25;
            this.labelX7.Text = "启用代理";
            // 
            // CBXWebProxyEnabled
            // 
            this.CBXWebProxyEnabled.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.CBXWebProxyEnabled.Location = new System.Drawing.Point(150, 375);
            this.CBXWebProxyEnabled.Name = "CBXWebProxyEnabled";
            this.CBXWebProxyEnabled.OffText = "关";
            this.CBXWebProxyEnabled.OnText = "开";
            this.CBXWebProxyEnabled.Size = new System.Drawing.Size(66, 22);
            this.CBXWebProxyEnabled.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CBXWebProxyEnabled.TabIndex = 26;
            this.CBXWebProxyEnabled.ValueChanged += new System.EventHandler(this.CBXWebProxyEnabled_ValueChanged);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonX1.Location = new System.Drawing.Point(225, 375);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(23, 23);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.superTooltip.SetSuperTooltip(this.buttonX1, new DevComponents.DotNetBar.SuperTooltipInfo("", "", "地图从代理服务器取瓦片：填好地址和端口后勾选“使用”，该代理即生效；关闭代理后直接连接。", null, null, DevComponents.DotNetBar.eTooltipColor.Gray));
            this.buttonX1.TabIndex = 27;
            this.buttonX1.Text = "?";
            // 
            // GPanelWebProxy
            // 
            this.GPanelWebProxy.CanvasColor = System.Drawing.SystemColors.Control;
            this.GPanelWebProxy.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.GPanelWebProxy.Controls.Add(this.labelX9);
            this.GPanelWebProxy.Controls.Add(this.webProxyLabelX);
            this.GPanelWebProxy.Controls.Add(this.labelX8);
            this.GPanelWebProxy.Controls.Add(this.TBXWebProxyUrl1);
            this.GPanelWebProxy.Controls.Add(this.TBXWebProxyPort1);
            this.GPanelWebProxy.Controls.Add(this.webProxyCheckBoxX1);
            this.GPanelWebProxy.Controls.Add(this.labelX14);
            this.GPanelWebProxy.Controls.Add(this.TBXWebProxyUrl2);
            this.GPanelWebProxy.Controls.Add(this.TBXWebProxyPort2);
            this.GPanelWebProxy.Controls.Add(this.webProxyCheckBoxX2);
            this.GPanelWebProxy.Controls.Add(this.labelX23);
            this.GPanelWebProxy.Controls.Add(this.TBXWebProxyUrl3);
            this.GPanelWebProxy.Controls.Add(this.TBXWebProxyPort3);
            this.GPanelWebProxy.Controls.Add(this.webProxyCheckBoxX3);
            this.GPanelWebProxy.DisabledBackColor = System.Drawing.Color.Empty;
            this.GPanelWebProxy.Enabled = false;
            this.GPanelWebProxy.Location = new System.Drawing.Point(20, 405);
            this.GPanelWebProxy.Name = "GPanelWebProxy";
            this.GPanelWebProxy.Size = new System.Drawing.Size(530, 120);
            this.GPanelWebProxy.TabIndex = 28;
            this.GPanelWebProxy.Text = "代理服务器";
            // 
            // labelX9
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(330, 14);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(80, 18);
            this.labelX9.TabIndex = 0;
            this.labelX9.Text = "端口";
            // 
            // webProxyLabelX
            // 
            this.webProxyLabelX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.webProxyLabelX.Enabled = false;
            this.webProxyLabelX.Location = new System.Drawing.Point(430, 14);
            this.webProxyLabelX.Name = "webProxyLabelX";
            this.webProxyLabelX.Size = new System.Drawing.Size(60, 18);
            this.webProxyLabelX.TabIndex = 1;
            this.webProxyLabelX.Text = "使用";
            // 
            // labelX8
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(8, 34);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(50, 21);
            this.labelX8.TabIndex = 2;
            this.labelX8.Text = "代理1";
            // 
            // TBXWebProxyUrl1
            // 
            this.TBXWebProxyUrl1.Border.Class = "TextBoxBorder";
            this.TBXWebProxyUrl1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TBXWebProxyUrl1.Location = new System.Drawing.Point(60, 34);
            this.TBXWebProxyUrl1.Name = "TBXWebProxyUrl1";
            this.TBXWebProxyUrl1.Size = new System.Drawing.Size(260, 21);
            this.TBXWebProxyUrl1.TabIndex = 3;
            this.TBXWebProxyUrl1.WatermarkText = "代理服务器地址";
            // 
            // TBXWebProxyPort1
            // 
            this.TBXWebProxyPort1.Border.Class = "TextBoxBorder";
            this.TBXWebProxyPort1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TBXWebProxyPort1.Location = new System.Drawing.Point(330, 34);
            this.TBXWebProxyPort1.Name = "TBXWebProxyPort1";
            this.TBXWebProxyPort1.Size = new System.Drawing.Size(80, 21);
            this.TBXWebProxyPort1.TabIndex = 4;
            this.TBXWebProxyPort1.TextChanged += new System.EventHandler(this.TBXWebProxyPort1_TextChanged);
            // 
            // webProxyCheckBoxX1
            // 
            this.webProxyCheckBoxX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.webProxyCheckBoxX1.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.webProxyCheckBoxX1.Location = new System.Drawing.Point(440, 34);
            this.webProxyCheckBoxX1.Name = "webProxyCheckBoxX1";
            this.webProxyCheckBoxX1.Size = new System.Drawing.Size(30, 21);
            this.webProxyCheckBoxX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.webProxyCheckBoxX1.TabIndex = 5;
            this.webProxyCheckBoxX1.CheckedChanged += new System.EventHandler(this.webProxyCheckBoxX1_CheckedChanged);
            // 
            // labelX14
            // 
            this.labelX14.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX14.Location = new System.Drawing.Point(8, 62);
            this.labelX14.Name = "labelX14";
            this.labelX14.Size = new System.Drawing.Size(50, 21);
            this.labelX14.TabIndex = 6;
            this.labelX14.Text = "代理2";
            // 
            // TBXWebProxyUrl2
            // 
            this.TBXWebProxyUrl2.Border.Class = "TextBoxBorder";
            this.TBXWebProxyUrl2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TBXWebProxyUrl2.Location = new System.Drawing.Point(60, 62);
            this.TBXWebProxyUrl2.Name = "TBXWebProxyUrl2";
            this.TBXWebProxyUrl2.Size = new System.Drawing.Size(260, 21);
            this.TBXWebProxyUrl2.TabIndex = 7;
            this.TBXWebProxyUrl2.WatermarkText = "代理服务器地址";
            // 
            // TBXWebProxyPort2
            // 
            this.TBXWebProxyPort2.Border.Class = "TextBoxBorder";
            this.TBXWebProxyPort2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TBXWebProxyPort2.Location = new System.Drawing.Point(330, 62);
            this.TBXWebProxyPort2.Name = "TBXWebProxyPort2";
            this.TBXWebProxyPort2.Size = new System.Drawing.Size(80, 21);
            this.TBXWebProxyPort2.TabIndex = 8;
            this.TBXWebProxyPort2.TextChanged += new System.EventHandler(this.TBXWebProxyPort2_TextChanged);
            // 
            // webProxyCheckBoxX2
            // 
            this.webProxyCheckBoxX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.webProxyCheckBoxX2.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.webProxyCheckBoxX2.Location = new System.Drawing.Point(440, 62);
            this.webProxyCheckBoxX2.Name = "webProxyCheckBoxX2";
            this.webProxyCheckBoxX2.Size = new System.Drawing.Size(30, 21);
            this.webProxyCheckBoxX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.webProxyCheckBoxX2.TabIndex = 9;
            this.webProxyCheckBoxX2.CheckedChanged += new System.EventHandler(this.webProxyCheckBoxX2_CheckedChanged);
            // 
            // labelX23
            // 
            this.labelX23.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX23.Location = new System.Drawing.Point(8, 90);
            this.labelX23.Name = "labelX23";
            this.labelX23.Size = new System.Drawing.Size(50, 21);
            this.labelX23.TabIndex = 10;
            this.labelX23.Text = "代理3";
            // 
            // TBXWebProxyUrl3
            // 
            this.TBXWebProxyUrl3.Border.Class = "TextBoxBorder";
            this.TBXWebProxyUrl3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TBXWebProxyUrl3.Location = new System.Drawing.Point(60, 90);
            this.TBXWebProxyUrl3.Name = "TBXWebProxyUrl3";
            this.TBXWebProxyUrl3.Size = new System.Drawing.Size(260, 21);
            this.TBXWebProxyUrl3.TabIndex = 11;
            this.TBXWebProxyUrl3.WatermarkText = "代理服务器地址";
            // 
            // TBXWebProxyPort3
            // 
            this.TBXWebProxyPort3.Border.Class = "TextBoxBorder";
            this.TBXWebProxyPort3.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TBXWebProxyPort3.Location = new System.Drawing.Point(330, 90);
            this.TBXWebProxyPort3.Name = "TBXWebProxyPort3";
            this.TBXWebProxyPort3.Size = new System.Drawing.Size(80, 21);
            this.TBXWebProxyPort3.TabIndex = 12;
            this.TBXWebProxyPort3.TextChanged += new System.EventHandler(this.TBXWebProxyPort3_TextChanged);
            // 
            // webProxyCheckBoxX3
            // 
            this.webProxyCheckBoxX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.webProxyCheckBoxX3.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.webProxyCheckBoxX3.Location = new System.Drawing.Point(440, 90);
            this.webProxyCheckBoxX3.Name = "webProxyCheckBoxX3";
            this.webProxyCheckBoxX3.Size = new System.Drawing.Size(30, 21);
            this.webProxyCheckBoxX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.webProxyCheckBoxX3.TabIndex = 13;
            this.webProxyCheckBoxX3.CheckedChanged += new System.EventHandler(this.webProxyCheckBoxX3_CheckedChanged);
            // 
            // groupPanel1
            // 
            this.groupPanel1.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel1.Controls.Add(this.labelX10);
            this.groupPanel1.Controls.Add(this.TBXServerIP);
            this.groupPanel1.Controls.Add(this.labelX11);
            this.groupPanel1.Controls.Add(this.TBXServerPort);
            this.groupPanel1.DisabledBackColor = System.Drawing.Color.Empty;
            this.groupPanel1.Location = new System.Drawing.Point(20, 535);
            this.groupPanel1.Name = "groupPanel1";
            this.groupPanel1.Size = new System.Drawing.Size(530, 60);
            this.groupPanel1.TabIndex = 29;
            this.groupPanel1.Text = "服务端";
            // 
            // labelX10
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(8, 26);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(70, 21);
            this.labelX10.TabIndex = 0;
            this.labelX10.Text = "服务器IP";
            // 
            // TBXServerIP
            // 
            this.TBXServerIP.Border.Class = "TextBoxBorder";
            this.TBXServerIP.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TBXServerIP.Location = new System.Drawing.Point(80, 26);
            this.TBXServerIP.Name = "TBXServerIP";
            this.TBXServerIP.Size = new System.Drawing.Size(200, 21);
            this.TBXServerIP.TabIndex = 1;
            // 
            // labelX11
            // 
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Location = new System.Drawing.Point(290, 26);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(40, 21);
            this.labelX11.TabIndex = 2;
            this.labelX11.Text = "端口";
            // 
            // TBXServerPort
            // 
            this.TBXServerPort.Border.Class = "TextBoxBorder";
            this.TBXServerPort.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TBXServerPort.Location = new System.Drawing.Point(335, 26);
            this.TBXServerPort.Name = "TBXServerPort";
            this.TBXServerPort.Size = new System.Drawing.Size(80, 21);
            this.TBXServerPort.TabIndex = 3;
            // 
            // labelX15
            // 
            this.labelX15.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX15.Location = new System.Drawing.Point(20, 605);
            this.labelX15.Name = "labelX15";
            this.labelX15.Size = new System.Drawing.Size(120, 23);
            this.labelX15.TabIndex = 30;
            this.labelX15.Text = "要素显示优化";
            // 
            // featuresDispPerformanceSwitchButton
            // 
            this.featuresDispPerformanceSwitchButton.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.featuresDispPerformanceSwitchButton.Location = new System.Drawing.Point(150, 605);
            this.featuresDispPerformanceSwitchButton.Name = "featuresDispPerformanceSwitchButton";
            this.featuresDispPerformanceSwitchButton.OffText = "关";
            this.featuresDispPerformanceSwitchButton.OnText = "开";
            this.featuresDispPerformanceSwitchButton.Size = new System.Drawing.Size(66, 22);
            this.featuresDispPerformanceSwitchButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.featuresDispPerformanceSwitchButton.TabIndex = 31;
            this.featuresDispPerformanceSwitchButton.Value = true;
            this.featuresDispPerformanceSwitchButton.ValueChanged += new System.EventHandler(this.featuresDispPerformanceSwitchButton_ValueChanged);
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.buttonX2.Location = new System.Drawing.Point(225, 605);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(23, 23);
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.superTooltip.SetSuperTooltip(this.buttonX2, new DevComponents.DotNetBar.SuperTooltipInfo("", "", "要素较多时，超过阈值的点、线、面按抽稀容差简化后显示。", null, null, DevComponents.DotNetBar.eTooltipColor.Gray));
            this.buttonX2.TabIndex = 32;
            this.buttonX2.Text = "?";
            // 
            // GPanelPerformance
            // 
            this.GPanelPerformance.CanvasColor = System.Drawing.SystemColors.Control;
            this.GPanelPerformance.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.GPanelPerformance.Controls.Add(this.labelX4);
            this.GPanelPerformance.Controls.Add(this.fdpPointTextBoxX);
            this.GPanelPerformance.Controls.Add(this.labelX22);
            this.GPanelPerformance.Controls.Add(this.fdpLineTextBoxX);
            this.GPanelPerformance.Controls.Add(this.labelX17);
            this.GPanelPerformance.Controls.Add(this.fdpPolygonTextBoxX);
            this.GPanelPerformance.Controls.Add(this.labelX24);
            this.GPanelPerformance.Controls.Add(this.douglasDTextBoxX);
            this.GPanelPerformance.DisabledBackColor = System.Drawing.Color.Empty;
            this.GPanelPerformance.Location = new System.Drawing.Point(20, 635);
            this.GPanelPerformance.Name = "GPanelPerformance";
            this.GPanelPerformance.Size = new System.Drawing.Size(530, 90);
            this.GPanelPerformance.TabIndex = 33;
            this.GPanelPerformance.Text = "简化阈值";
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(8, 26);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(80, 21);
            this.labelX4.TabIndex = 0;
            this.labelX4.Text = "点要素阈值";
            // 
            // fdpPointTextBoxX
            // 
            this.fdpPointTextBoxX.Border.Class = "TextBoxBorder";
            this.fdpPointTextBoxX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.fdpPointTextBoxX.Location = new System.Drawing.Point(90, 26);
            this.fdpPointTextBoxX.Name = "fdpPointTextBoxX";
            this.fdpPointTextBoxX.Size = new System.Drawing.Size(90, 21);
            this.fdpPointTextBoxX.TabIndex = 1;
            // 
            // labelX22
            // 
            this.labelX22.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX22.Location = new System.Drawing.Point(200, 26);
            this.labelX22.Name = "labelX22";
            this.labelX22.Size = new System.Drawing.Size(80, 21);
            this.labelX22.TabIndex = 2;
            this.labelX22.Text = "线要素阈值";
            // 
            // fdpLineTextBoxX
            // 
            this.fdpLineTextBoxX.Border.Class = "TextBoxBorder";
            this.fdpLineTextBoxX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.fdpLineTextBoxX.Location = new System.Drawing.Point(282, 26);
            this.fdpLineTextBoxX.Name = "fdpLineTextBoxX";
            this.fdpLineTextBoxX.Size = new System.Drawing.Size(90, 21);
            this.fdpLineTextBoxX.TabIndex = 3;
            // 
            // labelX17
            // 
            this.labelX17.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX17.Location = new System.Drawing.Point(8, 56);
            this.labelX17.Name = "labelX17";
            this.labelX17.Size = new System.Drawing.Size(80, 21);
            this.labelX17.TabIndex = 4;
            this.labelX17.Text = "面要素阈值";
            // 
            // fdpPolygonTextBoxX
            // 
            this.fdpPolygonTextBoxX.Border.Class = "TextBoxBorder";
            this.fdpPolygonTextBoxX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.fdpPolygonTextBoxX.Location = new System.Drawing.Point(90, 56);
            this.fdpPolygonTextBoxX.Name = "fdpPolygonTextBoxX";
            this.fdpPolygonTextBoxX.Size = new System.Drawing.Size(90, 21);
            this.fdpPolygonTextBoxX.TabIndex = 5;
            // 
            // labelX24
            // 
            this.labelX24.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX24.Location = new System.Drawing.Point(200, 56);
            this.labelX24.Name = "labelX24";
            this.labelX24.Size = new System.Drawing.Size(80, 21);
            this.labelX24.TabIndex = 6;
            this.labelX24.Text = "抽稀容差";
            // 
            // douglasDTextBoxX
            // 
            this.douglasDTextBoxX.Border.Class = "TextBoxBorder";
            this.douglasDTextBoxX.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.douglasDTextBoxX.Location = new System.Drawing.Point(282, 56);
            this.douglasDTextBoxX.Name = "douglasDTextBoxX";
            this.douglasDTextBoxX.Size = new System.Drawing.Size(90, 21);
            this.douglasDTextBoxX.TabIndex = 7;
            // 
            // saveButtonX
            // 
            this.saveButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.saveButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.saveButtonX.Font = new System.Drawing.Font("宋体", 11F);
            this.saveButtonX.Location = new System.Drawing.Point(20, 740);
            this.saveButtonX.Name = "saveButtonX";
            this.saveButtonX.Size = new System.Drawing.Size(100, 28);
            this.saveButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.saveButtonX.Symbol = "\uF0C7";
            this.saveButtonX.SymbolSize = 13F;
            this.saveButtonX.TabIndex = 34;
            this.saveButtonX.Text = "保存";
            this.saveButtonX.Click += new System.EventHandler(this.saveButtonX_Click);
            // 
            // superTooltip
            // 
            this.superTooltip.DefaultFont = new System.Drawing.Font("微软雅黑", 9F);
            this.superTooltip.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.Gray);
            this.superTooltip.PositionBelowControl = false;
            this.superTooltip.ShowTooltipImmediately = true;
            // 
            // highlighter
            // 
            this.highlighter.ContainerControl = this;
            // 
            // SettingControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelEx1);
            this.Font = new System.Drawing.Font("微软雅黑", 9F);
            this.Name = "SettingControl";
            this.Size = new System.Drawing.Size(580, 790);
            this.Load += new System.EventHandler(this.SettingControl_Load);
            this.GPanelPerformance.ResumeLayout(false);
            this.groupPanel1.ResumeLayout(false);
            this.GPanelWebProxy.ResumeLayout(false);
            this.panelEx1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
