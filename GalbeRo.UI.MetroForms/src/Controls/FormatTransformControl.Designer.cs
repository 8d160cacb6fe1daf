namespace GalbeRo.UI.MetroForms.Controls
{
    partial class FormatTransformControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.progressPic = new System.Windows.Forms.PictureBox();
            this.progressLabel = new System.Windows.Forms.Label();
            this.logTextBox = new System.Windows.Forms.TextBox();
            this.inFormatLabel = new System.Windows.Forms.Label();
            this.inFileListBox = new System.Windows.Forms.ListBox();
            this.outFormatComboBox = new System.Windows.Forms.ComboBox();
            this.outPathTextBox = new System.Windows.Forms.TextBox();
            this.openOutPathButton = new DevComponents.DotNetBar.ButtonX();
            this.clearLogButton = new DevComponents.DotNetBar.ButtonX();
            this.outPathButton = new DevComponents.DotNetBar.ButtonX();
            this.delInPathButton = new DevComponents.DotNetBar.ButtonX();
            this.addInPathButton = new DevComponents.DotNetBar.ButtonX();
            this.okbutton = new DevComponents.DotNetBar.ButtonX();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.superTooltip = new DevComponents.DotNetBar.SuperTooltip();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressPic)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.panelEx1.Controls.Add(this.progressPic);
            this.panelEx1.Controls.Add(this.progressLabel);
            this.panelEx1.Controls.Add(this.logTextBox);
            this.panelEx1.Controls.Add(this.inFormatLabel);
            this.panelEx1.Controls.Add(this.inFileListBox);
            this.panelEx1.Controls.Add(this.outFormatComboBox);
            this.panelEx1.Controls.Add(this.outPathTextBox);
            this.panelEx1.Controls.Add(this.openOutPathButton);
            this.panelEx1.Controls.Add(this.clearLogButton);
            this.panelEx1.Controls.Add(this.outPathButton);
            this.panelEx1.Controls.Add(this.delInPathButton);
            this.panelEx1.Controls.Add(this.addInPathButton);
            this.panelEx1.Controls.Add(this.okbutton);
            this.panelEx1.Controls.Add(this.cancelButton);
            this.panelEx1.Controls.Add(this.labelX5);
            this.panelEx1.Controls.Add(this.labelX2);
            this.panelEx1.Controls.Add(this.labelX4);
            this.panelEx1.Controls.Add(this.labelX3);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.DisabledBackColor = System.Drawing.Color.Empty;
            this.panelEx1.Location = new System.Drawing.Point(3,3);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(422, 438);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.RaisedInner;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 11;
            // 
            // progressPic
            // 
            this.progressPic.Image = global::GalbeRo.UI.MetroForms.Properties.Resources.progress;
            this.progressPic.Location = new System.Drawing.Point(187, 329);
            this.progressPic.Name = "progressPic";
            this.progressPic.Size = new System.Drawing.Size(32, 32);
            this.progressPic.TabIndex = 35;
            this.progressPic.TabStop = false;
            // 
            // progressLabel
            // 
            this.progressLabel.AutoSize = true;
            this.progressLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.progressLabel.Location = new System.Drawing.Point(100, 276);
            this.progressLabel.Name = "progressLabel";
            this.progressLabel.Size = new System.Drawing.Size(0, 15);
            this.progressLabel.TabIndex = 32;
            // 
            // logTextBox
            // 
            this.logTextBox.Location = new System.Drawing.Point(20, 297);
            this.logTextBox.Multiline = true;
            this.logTextBox.Name = "logTextBox";
            this.logTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.logTextBox.Size = new System.Drawing.Size(379, 96);
            this.logTextBox.TabIndex = 27;
            this.logTextBox.WordWrap = false;
            // 
            // inFormatLabel
            // 
            this.inFormatLabel.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.inFormatLabel.Location = new System.Drawing.Point(36, 72);
            this.inFormatLabel.Name = "inFormatLabel";
            this.inFormatLabel.Size = new System.Drawing.Size(322, 17);
            this.inFormatLabel.TabIndex = 26;
            this.inFormatLabel.Text = "支持格式：tif png jpg img bmp gif";
            // 
            // inFileListBox
            // 
            this.inFileListBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.inFileListBox.HorizontalScrollbar = true;
            this.inFileListBox.ItemHeight = 15;
            this.inFileListBox.Location = new System.Drawing.Point(74, 95);
            this.inFileListBox.Name = "inFileListBox";
            this.inFileListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.inFileListBox.Size = new System.Drawing.Size(325, 94);
            this.inFileListBox.TabIndex = 25;
            // 
            // outFormatComboBox
            // 
            this.outFormatComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.outFormatComboBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.outFormatComboBox.FormattingEnabled = true;
            this.outFormatComboBox.Items.AddRange(new object[] {
            "GTiff( .tif)",
            "PNG( .png)",
            "JPEG( .jpg)",
            "Erdas Imagine ( .img)",
            "BMP( .bmp)",
            "GIF( .gif)"});
            this.outFormatComboBox.Location = new System.Drawing.Point(96, 218);
            this.outFormatComboBox.Name = "outFormatComboBox";
            this.outFormatComboBox.Size = new System.Drawing.Size(145, 23);
            this.outFormatComboBox.TabIndex = 24;
            // 
            // outPathTextBox
            // 
            this.outPathTextBox.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.outPathTextBox.Location = new System.Drawing.Point(96, 245);
            this.outPathTextBox.Name = "outPathTextBox";
            this.outPathTextBox.Size = new System.Drawing.Size(303, 23);
            this.outPathTextBox.TabIndex = 23;
            // 
            // openOutPathButton
            // 
            this.openOutPathButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.openOutPathButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.openOutPathButton.Font = new System.Drawing.Font("宋体", 9F);
            this.openOutPathButton.ImageFixedSize = new System.Drawing.Size(24, 24);
            this.openOutPathButton.Location = new System.Drawing.Point(370, 271);
            this.openOutPathButton.Name = "openOutPathButton";
            this.openOutPathButton.Size = new System.Drawing.Size(29, 25);
            this.openOutPathButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.openOutPathButton.Symbol = "\uF07C";
            this.openOutPathButton.SymbolSize = 13F;
            this.openOutPathButton.TabIndex = 22;
            this.openOutPathButton.Tooltip = "浏览输出目录";
            this.openOutPathButton.Click += new System.EventHandler(this.openOutPathButton_Click);
            // 
            // clearLogButton
            // 
            this.clearLogButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.clearLogButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.clearLogButton.Font = new System.Drawing.Font("宋体", 9F);
            this.clearLogButton.Location = new System.Drawing.Point(335, 271);
            this.clearLogButton.Name = "clearLogButton";
            this.clearLogButton.Size = new System.Drawing.Size(29, 25);
            this.clearLogButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.clearLogButton.Symbol = "\uF014";
            this.clearLogButton.SymbolSize = 13F;
            this.clearLogButton.TabIndex = 22;
            this.clearLogButton.Tooltip = "清空日志";
            this.clearLogButton.Click += new System.EventHandler(this.clearLogButton_Click);
            // 
            // outPathButton
            // 
            this.outPathButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.outPathButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.outPathButton.Font = new System.Drawing.Font("宋体", 9F);
            this.outPathButton.Location = new System.Drawing.Point(33, 245);
            this.outPathButton.Name = "outPathButton";
            this.outPathButton.Size = new System.Drawing.Size(57, 22);
            this.outPathButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.outPathButton.TabIndex = 22;
            this.outPathButton.Text = "输出路径";
            this.outPathButton.Click += new System.EventHandler(this.outPathButton_Click);
            // 
            // delInPathButton
            // 
            this.delInPathButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.delInPathButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.delInPathButton.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.delInPathButton.Location = new System.Drawing.Point(39, 121);
            this.delInPathButton.Name = "delInPathButton";
            this.delInPathButton.Size = new System.Drawing.Size(20, 20);
            this.delInPathButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.delInPathButton.TabIndex = 22;
            this.delInPathButton.Text = "-";
            this.delInPathButton.Tooltip = "点击删除要进行格式转换的文件";
            this.delInPathButton.Click += new System.EventHandler(this.delInPathButton_Click);
            // 
            // addInPathButton
            // 
            this.addInPathButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.addInPathButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.addInPathButton.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.addInPathButton.Location = new System.Drawing.Point(39, 95);
            this.addInPathButton.Name = "addInPathButton";
            this.addInPathButton.Size = new System.Drawing.Size(20, 20);
            this.addInPathButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.addInPathButton.TabIndex = 22;
            this.addInPathButton.Text = "+";
            this.addInPathButton.Tooltip = "点击添加要进行格式转换的文件";
            this.addInPathButton.Click += new System.EventHandler(this.addInPathButton_Click);
            // 
            // okbutton
            // 
            this.okbutton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.okbutton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.okbutton.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okbutton.Location = new System.Drawing.Point(107, 402);
            this.okbutton.Name = "okbutton";
            this.okbutton.Size = new System.Drawing.Size(79, 25);
            this.okbutton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.okbutton.Symbol = "\uF04B";
            this.okbutton.SymbolSize = 13F;
            this.okbutton.TabIndex = 21;
            this.okbutton.Text = "转换";
            this.okbutton.Click += new System.EventHandler(this.okbutton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cancelButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.cancelButton.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelButton.Location = new System.Drawing.Point(235, 402);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(79, 25);
            this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.cancelButton.Symbol = "\uF054";
            this.cancelButton.SymbolSize = 13F;
            this.cancelButton.TabIndex = 21;
            this.cancelButton.Text = "关闭";
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Font = new System.Drawing.Font("新宋体", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.labelX5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.labelX5.Location = new System.Drawing.Point(16, 10);
            this.labelX5.Name = "labelX5";
            this.labelX5.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelX5.Size = new System.Drawing.Size(236, 32);
            this.labelX5.TabIndex = 19;
            this.labelX5.Text = "图像格式转换";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Font = new System.Drawing.Font("宋体", 9F);
            this.labelX2.Location = new System.Drawing.Point(33, 218);
            this.labelX2.Name = "labelX2";
            this.labelX2.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelX2.Size = new System.Drawing.Size(57, 22);
            this.labelX2.TabIndex = 14;
            this.labelX2.Text = "保存格式";
            this.labelX2.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.labelX4.Location = new System.Drawing.Point(20, 275);
            this.labelX4.Name = "labelX4";
            this.labelX4.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelX4.Size = new System.Drawing.Size(70, 22);
            this.labelX4.TabIndex = 14;
            this.labelX4.Text = "日志输出";
            this.labelX4.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.labelX3.Location = new System.Drawing.Point(20, 198);
            this.labelX3.Name = "labelX3";
            this.labelX3.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelX3.Size = new System.Drawing.Size(142, 22);
            this.labelX3.TabIndex = 14;
            this.labelX3.Text = "配置输出选项";
            this.labelX3.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.labelX1.Location = new System.Drawing.Point(20, 47);
            this.labelX1.Name = "labelX1";
            this.labelX1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelX1.Size = new System.Drawing.Size(166, 23);
            this.labelX1.TabIndex = 14;
            this.labelX1.Text = "配置输入选项";
            this.labelX1.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // superTooltip
            // 
            this.superTooltip.AntiAlias = false;
            this.superTooltip.DefaultFont = new System.Drawing.Font("Segoe UI", 9F);
            this.superTooltip.DefaultTooltipSettings = new DevComponents.DotNetBar.SuperTooltipInfo("", "", "", null, null, DevComponents.DotNetBar.eTooltipColor.System);
            this.superTooltip.PositionBelowControl = false;
            this.superTooltip.ShowTooltipImmediately = true;
            // 
            // FormatTransformControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panelEx1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FormatTransformControl";
            this.Size = new System.Drawing.Size(427, 443);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressPic)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.ButtonX cancelButton;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.ButtonX addInPathButton;
        private DevComponents.DotNetBar.ButtonX okbutton;
        private DevComponents.DotNetBar.ButtonX outPathButton;
        private System.Windows.Forms.TextBox outPathTextBox;
        private System.Windows.Forms.ComboBox outFormatComboBox;
        private DevComponents.DotNetBar.LabelX labelX2;
        private System.Windows.Forms.ListBox inFileListBox;
        private DevComponents.DotNetBar.ButtonX delInPathButton;
        private DevComponents.DotNetBar.SuperTooltip superTooltip;
        private System.Windows.Forms.Label inFormatLabel;
        private System.Windows.Forms.TextBox logTextBox;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.ButtonX openOutPathButton;
        private DevComponents.DotNetBar.ButtonX clearLogButton;
        private System.Windows.Forms.Label progressLabel;
        private System.Windows.Forms.PictureBox progressPic;
    }
}
