namespace GalbeRo.UI.MetroForms.Controls
{
    partial class DownLoadTaskControl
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
            if (disposing)
            {
                // The factory's and the tasks' events are static: a closed tab must leave them.
                RemoveDownloadEventHandlers();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.menuStart = new DevComponents.DotNetBar.ButtonItem();
            this.menuPause = new DevComponents.DotNetBar.ButtonItem();
            this.menuStop = new DevComponents.DotNetBar.ButtonItem();
            this.menuDelete = new DevComponents.DotNetBar.ButtonItem();
            this.menuDownloadFailedTiles = new DevComponents.DotNetBar.ButtonItem();
            this.menuRectify = new DevComponents.DotNetBar.ButtonItem();
            this.menuExport = new DevComponents.DotNetBar.ButtonItem();
            this.menuImport = new DevComponents.DotNetBar.ButtonItem();
            this.menuOpenDir = new DevComponents.DotNetBar.ButtonItem();
            this.menuAutoDownload = new DevComponents.DotNetBar.SwitchButtonItem();
            this.menuAutoPoweroff = new DevComponents.DotNetBar.SwitchButtonItem();
            this.dataGridViewXTasks = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.statusColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.exportColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.previewColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.taskNameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mapSourceColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.exportTypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.progressBarColumn = new DevComponents.DotNetBar.Controls.DataGridViewProgressBarXColumn();
            this.countsColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.threadCountNumericUpDownColumn = new DevComponents.DotNetBar.Controls.DataGridViewSliderColumn();
            this.createTimeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.TSMIStart = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMIStop = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMIDownloadFailedTiles = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMIRectifyDownloadData = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMIExport = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMIOpenDir = new System.Windows.Forms.ToolStripMenuItem();
            this.TSMIDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.detailPanel = new System.Windows.Forms.Panel();
            this.taskNameLabel = new System.Windows.Forms.Label();
            this.taskLevelsLabel = new System.Windows.Forms.Label();
            this.taskTilesTotalLabel = new System.Windows.Forms.Label();
            this.taskSizeLabel = new System.Windows.Forms.Label();
            this.taskCreateTimeLabel = new System.Windows.Forms.Label();
            this.taskIsDownMarkersLabel = new System.Windows.Forms.Label();
            this.taskIsSheetLineLabel = new System.Windows.Forms.Label();
            this.minXLabel = new System.Windows.Forms.Label();
            this.tbxMinX = new System.Windows.Forms.TextBox();
            this.maxXLabel = new System.Windows.Forms.Label();
            this.tbxMaxX = new System.Windows.Forms.TextBox();
            this.minYLabel = new System.Windows.Forms.Label();
            this.tbxMinY = new System.Windows.Forms.TextBox();
            this.maxYLabel = new System.Windows.Forms.Label();
            this.tbxMaxY = new System.Windows.Forms.TextBox();
            this.storageDirLabel = new System.Windows.Forms.Label();
            this.tbxStorageDir = new System.Windows.Forms.TextBox();
            this.btnSelectStorageDir = new DevComponents.DotNetBar.ButtonX();
            this.microChart1 = new DevComponents.DotNetBar.MicroChart();
            this.microChart2 = new DevComponents.DotNetBar.MicroChart();
            this.runningThreadCountLabel = new System.Windows.Forms.Label();
            this.infoLabel = new System.Windows.Forms.Label();
            this.refreshTaskTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXTasks)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.detailPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuStart,
            this.menuPause,
            this.menuStop,
            this.menuDelete,
            this.menuDownloadFailedTiles,
            this.menuRectify,
            this.menuExport,
            this.menuImport,
            this.menuOpenDir,
            this.menuAutoDownload,
            this.menuAutoPoweroff});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(1000, 28);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            // 
            // menuStart
            // 
            this.menuStart.Name = "menuStart";
            this.menuStart.Text = "开始";
            this.menuStart.Click += new System.EventHandler(this.menuStart_Click);
            // 
            // menuPause
            // 
            this.menuPause.Name = "menuPause";
            this.menuPause.Text = "暂停";
            this.menuPause.Click += new System.EventHandler(this.menuPause_Click);
            // 
            // menuStop
            // 
            this.menuStop.Name = "menuStop";
            this.menuStop.Text = "停止";
            this.menuStop.Click += new System.EventHandler(this.menuStop_Click);
            // 
            // menuDelete
            // 
            this.menuDelete.Name = "menuDelete";
            this.menuDelete.Text = "删除";
            this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
            // 
            // menuDownloadFailedTiles
            // 
            this.menuDownloadFailedTiles.Name = "menuDownloadFailedTiles";
            this.menuDownloadFailedTiles.Text = "下载失败瓦片";
            this.menuDownloadFailedTiles.Click += new System.EventHandler(this.menuDownloadFailedTiles_Click);
            // 
            // menuRectify
            // 
            this.menuRectify.Name = "menuRectify";
            this.menuRectify.Text = "数据整理";
            this.menuRectify.Click += new System.EventHandler(this.menuRectify_Click);
            // 
            // menuExport
            // 
            this.menuExport.Name = "menuExport";
            this.menuExport.Text = "导出";
            this.menuExport.Click += new System.EventHandler(this.menuExport_Click);
            // 
            // menuImport
            // 
            this.menuImport.Name = "menuImport";
            this.menuImport.Text = "导入任务";
            this.menuImport.Click += new System.EventHandler(this.menuImport_Click);
            // 
            // menuOpenDir
            // 
            this.menuOpenDir.Name = "menuOpenDir";
            this.menuOpenDir.Text = "打开目录";
            this.menuOpenDir.Click += new System.EventHandler(this.menuOpenDir_Click);
            // 
            // menuAutoDownload
            // 
            this.menuAutoDownload.Name = "menuAutoDownload";
            this.menuAutoDownload.Text = "自动下载失败瓦片";
            // 
            // menuAutoPoweroff
            // 
            this.menuAutoPoweroff.Name = "menuAutoPoweroff";
            this.menuAutoPoweroff.Text = "下载完成后关机";
            // 
            // dataGridViewXTasks
            // 
            this.dataGridViewXTasks.AllowUserToAddRows = false;
            this.dataGridViewXTasks.AllowUserToDeleteRows = false;
            this.dataGridViewXTasks.AllowUserToResizeRows = false;
            this.dataGridViewXTasks.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewXTasks.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewXTasks.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.statusColumn,
            this.exportColumn,
            this.previewColumn,
            this.taskNameColumn,
            this.mapSourceColumn,
            this.exportTypeColumn,
            this.progressBarColumn,
            this.countsColumn,
            this.threadCountNumericUpDownColumn,
            this.createTimeColumn});
            this.dataGridViewXTasks.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewXTasks.Location = new System.Drawing.Point(0, 28);
            this.dataGridViewXTasks.MultiSelect = false;
            this.dataGridViewXTasks.Name = "dataGridViewXTasks";
            this.dataGridViewXTasks.ReadOnly = true;
            this.dataGridViewXTasks.RowHeadersVisible = false;
            this.dataGridViewXTasks.RowTemplate.Height = 24;
            this.dataGridViewXTasks.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewXTasks.Size = new System.Drawing.Size(700, 454);
            this.dataGridViewXTasks.TabIndex = 1;
            this.dataGridViewXTasks.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewXTasks_CellClick);
            this.dataGridViewXTasks.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewXTasks_CellDoubleClick);
            this.dataGridViewXTasks.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewXTasks_CellMouseDown);
            this.dataGridViewXTasks.SelectionChanged += new System.EventHandler(this.dataGridViewXTasks_SelectionChanged);
            // 
            // statusColumn
            // 
            this.statusColumn.DefaultCellStyle.NullValue = null;
            this.statusColumn.HeaderText = "状态";
            this.statusColumn.Name = "statusColumn";
            this.statusColumn.ReadOnly = true;
            this.statusColumn.Width = 40;
            // 
            // exportColumn
            // 
            this.exportColumn.DefaultCellStyle.NullValue = null;
            this.exportColumn.HeaderText = "导出";
            this.exportColumn.Name = "exportColumn";
            this.exportColumn.ReadOnly = true;
            this.exportColumn.Width = 40;
            // 
            // previewColumn
            // 
            this.previewColumn.DefaultCellStyle.NullValue = null;
            this.previewColumn.HeaderText = "预览";
            this.previewColumn.Name = "previewColumn";
            this.previewColumn.ReadOnly = true;
            this.previewColumn.Width = 40;
            // 
            // taskNameColumn
            // 
            this.taskNameColumn.HeaderText = "任务名称";
            this.taskNameColumn.Name = "taskName";
            this.taskNameColumn.ReadOnly = true;
            this.taskNameColumn.Width = 150;
            // 
            // mapSourceColumn
            // 
            this.mapSourceColumn.HeaderText = "地图类型";
            this.mapSourceColumn.Name = "mapSourceColumn";
            this.mapSourceColumn.ReadOnly = true;
            this.mapSourceColumn.Width = 120;
            // 
            // exportTypeColumn
            // 
            this.exportTypeColumn.HeaderText = "导出类型";
            this.exportTypeColumn.Name = "exportTypeColumn";
            this.exportTypeColumn.ReadOnly = true;
            this.exportTypeColumn.Width = 90;
            // 
            // progressBarColumn
            // 
            this.progressBarColumn.HeaderText = "进度";
            this.progressBarColumn.Name = "ProgressBar";
            this.progressBarColumn.ReadOnly = true;
            this.progressBarColumn.Width = 120;
            // 
            // countsColumn
            // 
            this.countsColumn.HeaderText = "成功/失败/总数";
            this.countsColumn.Name = "countsColumn";
            this.countsColumn.ReadOnly = true;
            this.countsColumn.Width = 140;
            // 
            // threadCountNumericUpDownColumn
            // 
            this.threadCountNumericUpDownColumn.HeaderText = "线程数";
            this.threadCountNumericUpDownColumn.Maximum = 50;
            this.threadCountNumericUpDownColumn.Minimum = 1;
            this.threadCountNumericUpDownColumn.Name = "threadCountNumericUpDownColumn";
            this.threadCountNumericUpDownColumn.Width = 110;
            // 
            // createTimeColumn
            // 
            this.createTimeColumn.HeaderText = "创建时间";
            this.createTimeColumn.Name = "createTimeColumn";
            this.createTimeColumn.ReadOnly = true;
            this.createTimeColumn.Width = 140;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TSMIStart,
            this.TSMIStop,
            this.TSMIDownloadFailedTiles,
            this.TSMIRectifyDownloadData,
            this.TSMIExport,
            this.TSMIOpenDir,
            this.TSMIDelete});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(161, 158);
            // 
            // TSMIStart
            // 
            this.TSMIStart.Name = "TSMIStart";
            this.TSMIStart.Size = new System.Drawing.Size(160, 22);
            this.TSMIStart.Text = "开始下载";
            this.TSMIStart.Click += new System.EventHandler(this.TSMIStart_Click);
            // 
            // TSMIStop
            // 
            this.TSMIStop.Name = "TSMIStop";
            this.TSMIStop.Size = new System.Drawing.Size(160, 22);
            this.TSMIStop.Text = "停止下载";
            this.TSMIStop.Click += new System.EventHandler(this.TSMIStop_Click);
            // 
            // TSMIDownloadFailedTiles
            // 
            this.TSMIDownloadFailedTiles.Name = "TSMIDownloadFailedTiles";
            this.TSMIDownloadFailedTiles.Size = new System.Drawing.Size(160, 22);
            this.TSMIDownloadFailedTiles.Text = "下载失败瓦片";
            this.TSMIDownloadFailedTiles.Click += new System.EventHandler(this.TSMIDownloadFailedTiles_Click);
            // 
            // TSMIRectifyDownloadData
            // 
            this.TSMIRectifyDownloadData.Name = "TSMIRectifyDownloadData";
            this.TSMIRectifyDownloadData.Size = new System.Drawing.Size(160, 22);
            this.TSMIRectifyDownloadData.Text = "数据整理";
            this.TSMIRectifyDownloadData.Click += new System.EventHandler(this.TSMIRectifyDownloadData_Click);
            // 
            // TSMIExport
            // 
            this.TSMIExport.Name = "TSMIExport";
            this.TSMIExport.Size = new System.Drawing.Size(160, 22);
            this.TSMIExport.Text = "导出";
            this.TSMIExport.Click += new System.EventHandler(this.TSMIExport_Click);
            // 
            // TSMIOpenDir
            // 
            this.TSMIOpenDir.Name = "TSMIOpenDir";
            this.TSMIOpenDir.Size = new System.Drawing.Size(160, 22);
            this.TSMIOpenDir.Text = "打开目录";
            this.TSMIOpenDir.Click += new System.EventHandler(this.TSMIOpenDir_Click);
            // 
            // TSMIDelete
            // 
            this.TSMIDelete.Name = "TSMIDelete";
            this.TSMIDelete.Size = new System.Drawing.Size(160, 22);
            this.TSMIDelete.Text = "删除任务";
            this.TSMIDelete.Click += new System.EventHandler(this.TSMIDelete_Click);
            // 
            // detailPanel
            // 
            this.detailPanel.BackColor = System.Drawing.Color.White;
            this.detailPanel.Controls.Add(this.taskNameLabel);
            this.detailPanel.Controls.Add(this.taskLevelsLabel);
            this.detailPanel.Controls.Add(this.taskTilesTotalLabel);
            this.detailPanel.Controls.Add(this.taskSizeLabel);
            this.detailPanel.Controls.Add(this.taskCreateTimeLabel);
            this.detailPanel.Controls.Add(this.taskIsDownMarkersLabel);
            this.detailPanel.Controls.Add(this.taskIsSheetLineLabel);
            this.detailPanel.Controls.Add(this.minXLabel);
            this.detailPanel.Controls.Add(this.tbxMinX);
            this.detailPanel.Controls.Add(this.maxXLabel);
            this.detailPanel.Controls.Add(this.tbxMaxX);
            this.detailPanel.Controls.Add(this.minYLabel);
            this.detailPanel.Controls.Add(this.tbxMinY);
            this.detailPanel.Controls.Add(this.maxYLabel);
            this.detailPanel.Controls.Add(this.tbxMaxY);
            this.detailPanel.Controls.Add(this.storageDirLabel);
            this.detailPanel.Controls.Add(this.tbxStorageDir);
            this.detailPanel.Controls.Add(this.btnSelectStorageDir);
            this.detailPanel.Controls.Add(this.microChart1);
            this.detailPanel.Controls.Add(this.microChart2);
            this.detailPanel.Controls.Add(this.runningThreadCountLabel);
            this.detailPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.detailPanel.Location = new System.Drawing.Point(700, 28);
            this.detailPanel.Name = "detailPanel";
            this.detailPanel.Size = new System.Drawing.Size(300, 454);
            this.detailPanel.TabIndex = 2;
            // 
            // taskNameLabel
            // 
            this.taskNameLabel.AutoEllipsis = true;
            this.taskNameLabel.Location = new System.Drawing.Point(8, 8);
            this.taskNameLabel.Name = "taskNameLabel";
            this.taskNameLabel.Size = new System.Drawing.Size(284, 18);
            this.taskNameLabel.TabIndex = 0;
            this.taskNameLabel.Text = "任务名：";
            // 
            // taskLevelsLabel
            // 
            this.taskLevelsLabel.AutoEllipsis = true;
            this.taskLevelsLabel.Location = new System.Drawing.Point(8, 30);
            this.taskLevelsLabel.Name = "taskLevelsLabel";
            this.taskLevelsLabel.Size = new System.Drawing.Size(284, 18);
            this.taskLevelsLabel.TabIndex = 1;
            this.taskLevelsLabel.Text = "级别：";
            // 
            // taskTilesTotalLabel
            // 
            this.taskTilesTotalLabel.Location = new System.Drawing.Point(8, 52);
            this.taskTilesTotalLabel.Name = "taskTilesTotalLabel";
            this.taskTilesTotalLabel.Size = new System.Drawing.Size(284, 18);
            this.taskTilesTotalLabel.TabIndex = 2;
            this.taskTilesTotalLabel.Text = "图块总数：";
            // 
            // taskSizeLabel
            // 
            this.taskSizeLabel.Location = new System.Drawing.Point(8, 74);
            this.taskSizeLabel.Name = "taskSizeLabel";
            this.taskSizeLabel.Size = new System.Drawing.Size(284, 18);
            this.taskSizeLabel.TabIndex = 3;
            this.taskSizeLabel.Text = "大致大小：";
            // 
            // taskCreateTimeLabel
            // 
            this.taskCreateTimeLabel.Location = new System.Drawing.Point(8, 96);
            this.taskCreateTimeLabel.Name = "taskCreateTimeLabel";
            this.taskCreateTimeLabel.Size = new System.Drawing.Size(284, 18);
            this.taskCreateTimeLabel.TabIndex = 4;
            this.taskCreateTimeLabel.Text = "创建时间：";
            // 
            // taskIsDownMarkersLabel
            // 
            this.taskIsDownMarkersLabel.Location = new System.Drawing.Point(8, 118);
            this.taskIsDownMarkersLabel.Name = "taskIsDownMarkersLabel";
            this.taskIsDownMarkersLabel.Size = new System.Drawing.Size(284, 18);
            this.taskIsDownMarkersLabel.TabIndex = 5;
            this.taskIsDownMarkersLabel.Text = "是否同时下载标记物：";
            // 
            // taskIsSheetLineLabel
            // 
            this.taskIsSheetLineLabel.Location = new System.Drawing.Point(8, 140);
            this.taskIsSheetLineLabel.Name = "taskIsSheetLineLabel";
            this.taskIsSheetLineLabel.Size = new System.Drawing.Size(284, 18);
            this.taskIsSheetLineLabel.TabIndex = 6;
            this.taskIsSheetLineLabel.Text = "是否显示图幅线";
            // 
            // minXLabel
            // 
            this.minXLabel.Location = new System.Drawing.Point(8, 169);
            this.minXLabel.Name = "minXLabel";
            this.minXLabel.Size = new System.Drawing.Size(60, 18);
            this.minXLabel.TabIndex = 7;
            this.minXLabel.Text = "最小经度：";
            // 
            // tbxMinX
            // 
            this.tbxMinX.Location = new System.Drawing.Point(68, 166);
            this.tbxMinX.Name = "tbxMinX";
            this.tbxMinX.ReadOnly = true;
            this.tbxMinX.Size = new System.Drawing.Size(80, 21);
            this.tbxMinX.TabIndex = 8;
            // 
            // maxXLabel
            // 
            this.maxXLabel.Location = new System.Drawing.Point(152, 169);
            this.maxXLabel.Name = "maxXLabel";
            this.maxXLabel.Size = new System.Drawing.Size(60, 18);
            this.maxXLabel.TabIndex = 9;
            this.maxXLabel.Text = "最大经度：";
            // 
            // tbxMaxX
            // 
            this.tbxMaxX.Location = new System.Drawing.Point(212, 166);
            this.tbxMaxX.Name = "tbxMaxX";
            this.tbxMaxX.ReadOnly = true;
            this.tbxMaxX.Size = new System.Drawing.Size(80, 21);
            this.tbxMaxX.TabIndex = 10;
            // 
            // minYLabel
            // 
            this.minYLabel.Location = new System.Drawing.Point(8, 196);
            this.minYLabel.Name = "minYLabel";
            this.minYLabel.Size = new System.Drawing.Size(60, 18);
            this.minYLabel.TabIndex = 11;
            this.minYLabel.Text = "最小纬度：";
            // 
            // tbxMinY
            // 
            this.tbxMinY.Location = new System.Drawing.Point(68, 193);
            this.tbxMinY.Name = "tbxMinY";
            this.tbxMinY.ReadOnly = true;
            this.tbxMinY.Size = new System.Drawing.Size(80, 21);
            this.tbxMinY.TabIndex = 12;
            // 
            // maxYLabel
            // 
            this.maxYLabel.Location = new System.Drawing.Point(152, 196);
            this.maxYLabel.Name = "maxYLabel";
            this.maxYLabel.Size = new System.Drawing.Size(60, 18);
            this.maxYLabel.TabIndex = 13;
            this.maxYLabel.Text = "最大纬度：";
            // 
            // tbxMaxY
            // 
            this.tbxMaxY.Location = new System.Drawing.Point(212, 193);
            this.tbxMaxY.Name = "tbxMaxY";
            this.tbxMaxY.ReadOnly = true;
            this.tbxMaxY.Size = new System.Drawing.Size(80, 21);
            this.tbxMaxY.TabIndex = 14;
            // 
            // storageDirLabel
            // 
            this.storageDirLabel.Location = new System.Drawing.Point(8, 223);
            this.storageDirLabel.Name = "storageDirLabel";
            this.storageDirLabel.Size = new System.Drawing.Size(60, 18);
            this.storageDirLabel.TabIndex = 15;
            this.storageDirLabel.Text = "存储位置：";
            // 
            // tbxStorageDir
            // 
            this.tbxStorageDir.Location = new System.Drawing.Point(68, 220);
            this.tbxStorageDir.Name = "tbxStorageDir";
            this.tbxStorageDir.ReadOnly = true;
            this.tbxStorageDir.Size = new System.Drawing.Size(164, 21);
            this.tbxStorageDir.TabIndex = 16;
            // 
            // btnSelectStorageDir
            // 
            this.btnSelectStorageDir.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnSelectStorageDir.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.btnSelectStorageDir.Location = new System.Drawing.Point(236, 219);
            this.btnSelectStorageDir.Name = "btnSelectStorageDir";
            this.btnSelectStorageDir.Size = new System.Drawing.Size(56, 23);
            this.btnSelectStorageDir.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.btnSelectStorageDir.TabIndex = 17;
            this.btnSelectStorageDir.Text = "浏览";
            this.btnSelectStorageDir.Click += new System.EventHandler(this.btnSelectStorageDir_Click);
            // 
            // microChart1
            // 
            this.microChart1.ChartType = DevComponents.DotNetBar.eMicroChartType.Pie;
            this.microChart1.Location = new System.Drawing.Point(8, 252);
            this.microChart1.Name = "microChart1";
            this.microChart1.Size = new System.Drawing.Size(130, 130);
            this.microChart1.TabIndex = 18;
            // 
            // microChart2
            // 
            this.microChart2.ChartType = DevComponents.DotNetBar.eMicroChartType.Line;
            this.microChart2.Location = new System.Drawing.Point(146, 252);
            this.microChart2.Name = "microChart2";
            this.microChart2.Size = new System.Drawing.Size(146, 130);
            this.microChart2.TabIndex = 19;
            // 
            // runningThreadCountLabel
            // 
            this.runningThreadCountLabel.Location = new System.Drawing.Point(8, 390);
            this.runningThreadCountLabel.Name = "runningThreadCountLabel";
            this.runningThreadCountLabel.Size = new System.Drawing.Size(284, 36);
            this.runningThreadCountLabel.TabIndex = 20;
            // 
            // infoLabel
            // 
            this.infoLabel.AutoEllipsis = true;
            this.infoLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.infoLabel.Location = new System.Drawing.Point(0, 482);
            this.infoLabel.Name = "infoLabel";
            this.infoLabel.Size = new System.Drawing.Size(1000, 18);
            this.infoLabel.TabIndex = 3;
            // 
            // refreshTaskTimer
            // 
            this.refreshTaskTimer.Tick += new System.EventHandler(this.refreshTaskTimer_Tick);
            // 
            // DownLoadTaskControl
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.dataGridViewXTasks);
            this.Controls.Add(this.detailPanel);
            this.Controls.Add(this.infoLabel);
            this.Controls.Add(this.bar1);
            this.Name = "DownLoadTaskControl";
            this.Size = new System.Drawing.Size(1000, 500);
            this.Load += new System.EventHandler(this.DownLoadTask_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewXTasks)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.detailPanel.ResumeLayout(false);
            this.detailPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem menuStart;
        private DevComponents.DotNetBar.ButtonItem menuPause;
        private DevComponents.DotNetBar.ButtonItem menuStop;
        private DevComponents.DotNetBar.ButtonItem menuDelete;
        private DevComponents.DotNetBar.ButtonItem menuDownloadFailedTiles;
        private DevComponents.DotNetBar.ButtonItem menuRectify;
        private DevComponents.DotNetBar.ButtonItem menuExport;
        private DevComponents.DotNetBar.ButtonItem menuImport;
        private DevComponents.DotNetBar.ButtonItem menuOpenDir;
        private DevComponents.DotNetBar.SwitchButtonItem menuAutoDownload;
        private DevComponents.DotNetBar.SwitchButtonItem menuAutoPoweroff;
        private DevComponents.DotNetBar.Controls.DataGridViewX dataGridViewXTasks;
        private System.Windows.Forms.DataGridViewImageColumn statusColumn;
        private System.Windows.Forms.DataGridViewImageColumn exportColumn;
        private System.Windows.Forms.DataGridViewImageColumn previewColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn taskNameColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn mapSourceColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn exportTypeColumn;
        private DevComponents.DotNetBar.Controls.DataGridViewProgressBarXColumn progressBarColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn countsColumn;
        private DevComponents.DotNetBar.Controls.DataGridViewSliderColumn threadCountNumericUpDownColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn createTimeColumn;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem TSMIStart;
        private System.Windows.Forms.ToolStripMenuItem TSMIStop;
        private System.Windows.Forms.ToolStripMenuItem TSMIDownloadFailedTiles;
        private System.Windows.Forms.ToolStripMenuItem TSMIRectifyDownloadData;
        private System.Windows.Forms.ToolStripMenuItem TSMIExport;
        private System.Windows.Forms.ToolStripMenuItem TSMIOpenDir;
        private System.Windows.Forms.ToolStripMenuItem TSMIDelete;
        private System.Windows.Forms.Panel detailPanel;
        private System.Windows.Forms.Label taskNameLabel;
        private System.Windows.Forms.Label taskLevelsLabel;
        private System.Windows.Forms.Label taskTilesTotalLabel;
        private System.Windows.Forms.Label taskSizeLabel;
        private System.Windows.Forms.Label taskCreateTimeLabel;
        private System.Windows.Forms.Label taskIsDownMarkersLabel;
        private System.Windows.Forms.Label taskIsSheetLineLabel;
        private System.Windows.Forms.Label minXLabel;
        private System.Windows.Forms.TextBox tbxMinX;
        private System.Windows.Forms.Label maxXLabel;
        private System.Windows.Forms.TextBox tbxMaxX;
        private System.Windows.Forms.Label minYLabel;
        private System.Windows.Forms.TextBox tbxMinY;
        private System.Windows.Forms.Label maxYLabel;
        private System.Windows.Forms.TextBox tbxMaxY;
        private System.Windows.Forms.Label storageDirLabel;
        private System.Windows.Forms.TextBox tbxStorageDir;
        private DevComponents.DotNetBar.ButtonX btnSelectStorageDir;
        private DevComponents.DotNetBar.MicroChart microChart1;
        private DevComponents.DotNetBar.MicroChart microChart2;
        private System.Windows.Forms.Label runningThreadCountLabel;
        private System.Windows.Forms.Label infoLabel;
        private System.Windows.Forms.Timer refreshTaskTimer;
    }
}
