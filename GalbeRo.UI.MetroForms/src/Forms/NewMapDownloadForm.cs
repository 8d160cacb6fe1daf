/*
 * Collects a tile download request for the map shown in a map control: a lat/lng rectangle, the
 * zoom levels to fetch, an output folder and format, a thread count and compression settings.
 * Setting Param fills the four coordinate boxes and rebuilds the level grid, whose rows hold
 * per-level tile counts taken from the map provider's projection. On OK the form validates the
 * input, builds a DownloadTask and hands it to a GridTilesCalculator; its progress callback drives
 * the progress bar, and its completion callback registers and starts the task, then closes the
 * form. License checks limit which levels and outputs can be chosen. MapControl must be set before
 * Param is assigned or the form loads, because both read its MapProvider.
 */
using GalbeRo.Business;
using GalbeRo.Business.Download;
using GalbeRo.Business.Export;
using GalbeRo.Business.Util;
using GalbeRo.Core;
using GalbeRo.MapProviders;
using GalbeRo.UI.MetroForms.Controls.Export;
using GalbeRo.Util;
using GalbeRo.WindowsForms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Validator;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace GalbeRo.UI.MetroForms.Forms
{
    public class NewMapDownloadForm : MetroForm
    {
        private IContainer components;

        private Label label1;

        private Label label2;

        private TextBox tbxMinX;

        private TextBox tbxMinY;

        private Label label3;

        private Label label4;

        private TextBox tbxMaxX;

        private TextBox tbxMaxY;

        private Label label5;

        private TextBox tbxStorageDir;

        private ButtonX btnSelectStorageDir;

        private DataGridViewX dataGridViewXLevels;

        private ButtonX btnSelectAll;

        private ButtonX btnInvertSelection;

        private ButtonX btnClearSelection;

        private ButtonX btnOK;

        private ButtonX btnCancel;

        private Label label6;

        /// <summary>
        /// Public so callers can prefill the task name; btnOK_Click trims it and uses it both as
        /// the task name and as the file name of the output database.
        /// </summary>
        public TextBox tbxTaskName;

        private DataGridViewCheckBoxColumn colSelected;

        private DataGridViewTextBoxColumn colLevel;

        private DataGridViewTextBoxColumn colRow;

        private DataGridViewTextBoxColumn colColumn;

        private DataGridViewTextBoxColumn colTileNum;

        private DataGridViewTextBoxColumn colSize;

        private DataGridViewTextBoxColumn colResolution;

        private ProgressBarX progressBarX;

        private Slider threadCountSlider;

        private Label label7;

        private ExportMap exportMap1;

        private CheckBoxX toAZDBCheckBoxX;

        private CheckBoxX toTilesCheckBoxX;

        private Highlighter highlighter;
        
        private SwitchButton isDownloadMarkersSwitchButton;

        private Label isDownloadMarkersLabel;

        private Label label8;
        
        private SuperTooltip superTooltip;
        
        /// <summary>
        /// Must be assigned before Param or Load runs, since the level grid, the license branch and
        /// the new task all read MapControl.MapProvider.
        /// </summary>
        public GalbeRoControl MapControl;

        /// <summary>
        /// Holds the calculator created by the last OK click; assigning it through the Caculator
        /// property also subscribes the progress handler.
        /// </summary>
        private GridTilesCalculator caculator;

        /// <summary>
        /// The rectangle being edited. FillLevels reads it for tile math, and UIToParam writes
        /// parsed text back into it.
        /// </summary>
        private NewDownloadTaskParam param;

        //离线任务视窗的事件
        public static event OpenDownloadTaskWindowDelegate OpenDownloadTaskWindowEvent;

        private Panel outputSettingPanel;

        private TextBox compressLevelTextBox;

        private Label compressLevelLabel;

        private CheckBox compressCheckBox;

        private PictureBox infoPictureBox;
        
        private LinkLabel linkLabel1;

        private Label isSplitLabel;

        private Label label9;

        private Label notDownloadMarkersLabel;

        private Label mapNameLabel;

        //不规则地图-边界点集合
        public List<PointLatLng> Bounaries
        {
            // Boundary points handed unchanged to DownloadTask.Boundaries when the task is built.
            get;
            set;
        }

        //不规则地图-标注点集合
        public List<Marker> Markers
        {
            // When non-empty, Load shows the marker switch; the list goes to the task only while
            // that switch is on, otherwise an empty list is passed.
            get;

            set;
        }

        //不规则地图-线划图切片集合
        public List<SheetLineTile> SheetLineTiles
        {
            // When non-empty, Load writes its count into isSplitLabel; the list is copied to
            // DownloadTask.SheetLineTiles.
            get;

            set;
        }

        public NewDownloadTaskParam Param
        {
            get
            {
                return param;
            }
            set
            {
                // The field is stored first because ParamToUI and FillLevels both read param;
                // FillLevels also needs MapControl to be set already.
                param = value;
                ParamToUI();
                FillLevels();
            }
        }

        //地图下载图块计算器
        public GridTilesCalculator Caculator
        {
            get
            {
                return caculator;
            }
            set
            {
                // The progress handler is attached before the field changes, so a calculator
                // assigned here reports into this form's progress bar from its first event.
                value.CaculateTilesProgressEvent += onDisplayProgress;
                caculator = value;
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

        /// <summary>
        /// Designer layout. The level grid uses programmatic edit mode, so its checkbox column
        /// changes only through dataGridViewXLevels_CellClick and the select buttons. The progress
        /// bar starts hidden, and the thread slider runs from 1 to 50 with 10 as the default.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(NewMapDownloadForm));
            label1 = new Label();
            label2 = new Label();
            tbxMinX = new TextBox();
            tbxMinY = new TextBox();
            label3 = new Label();
            label4 = new Label();
            tbxMaxX = new TextBox();
            tbxMaxY = new TextBox();
            label5 = new Label();
            tbxStorageDir = new TextBox();
            btnSelectStorageDir = new ButtonX();
            dataGridViewXLevels = new DataGridViewX();
            colSelected = new DataGridViewCheckBoxColumn();
            colLevel = new DataGridViewTextBoxColumn();
            colRow = new DataGridViewTextBoxColumn();
            colColumn = new DataGridViewTextBoxColumn();
            colTileNum = new DataGridViewTextBoxColumn();
            colSize = new DataGridViewTextBoxColumn();
            colResolution = new DataGridViewTextBoxColumn();
            btnSelectAll = new ButtonX();
            btnInvertSelection = new ButtonX();
            btnClearSelection = new ButtonX();
            btnOK = new ButtonX();
            btnCancel = new ButtonX();
            label6 = new Label();
            tbxTaskName = new TextBox();
            progressBarX = new ProgressBarX();
            threadCountSlider = new Slider();
            label7 = new Label();
            toAZDBCheckBoxX = new CheckBoxX();
            toTilesCheckBoxX = new CheckBoxX();
            highlighter = new Highlighter();
            compressLevelTextBox = new TextBox();
            isDownloadMarkersLabel = new Label();
            isDownloadMarkersSwitchButton = new SwitchButton();
            label8 = new Label();
            superTooltip = new SuperTooltip();
            compressCheckBox = new CheckBox();
            outputSettingPanel = new Panel();
            compressLevelLabel = new Label();
            infoPictureBox = new PictureBox();
            linkLabel1 = new LinkLabel();
            isSplitLabel = new Label();
            label9 = new Label();
            notDownloadMarkersLabel = new Label();
            mapNameLabel = new Label();
            exportMap1 = new ExportMap();
            ((ISupportInitialize)dataGridViewXLevels).BeginInit();
            outputSettingPanel.SuspendLayout();
            ((ISupportInitialize)infoPictureBox).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = Color.Transparent;
            label1.ForeColor = Color.Black;
            label1.Location = new Point(11, 51);
            label1.Name = "label1";
            label1.Size = new Size(77, 12);
            label1.TabIndex = 0;
            label1.Text = "";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.BackColor = Color.Transparent;
            label2.ForeColor = Color.Black;
            label2.Location = new Point(11, 79);
            label2.Name = "label2";
            label2.Size = new Size(77, 12);
            label2.TabIndex = 0;
            label2.Text = "";
            // 
            // tbxMinX
            // 
            tbxMinX.BackColor = Color.White;
            tbxMinX.ForeColor = Color.Black;
            tbxMinX.Location = new Point(86, 48);
            tbxMinX.Name = "tbxMinX";
            tbxMinX.Size = new Size(133, 21);
            tbxMinX.TabIndex = 1;
            // 
            // tbxMinY
            // 
            tbxMinY.BackColor = Color.White;
            tbxMinY.ForeColor = Color.Black;
            tbxMinY.Location = new Point(86, 75);
            tbxMinY.Name = "tbxMinY";
            tbxMinY.Size = new Size(133, 21);
            tbxMinY.TabIndex = 3;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.BackColor = Color.Transparent;
            label3.ForeColor = Color.Black;
            label3.Location = new Point(223, 52);
            label3.Name = "label3";
            label3.Size = new Size(77, 12);
            label3.TabIndex = 0;
            label3.Text = "";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.BackColor = Color.Transparent;
            label4.ForeColor = Color.Black;
            label4.Location = new Point(223, 79);
            label4.Name = "label4";
            label4.Size = new Size(77, 12);
            label4.TabIndex = 0;
            label4.Text = "";
            // 
            // tbxMaxX
            // 
            tbxMaxX.BackColor = Color.White;
            tbxMaxX.ForeColor = Color.Black;
            tbxMaxX.Location = new Point(304, 48);
            tbxMaxX.Name = "tbxMaxX";
            tbxMaxX.Size = new Size(133, 21);
            tbxMaxX.TabIndex = 2;
            // 
            // tbxMaxY
            // 
            tbxMaxY.BackColor = Color.White;
            tbxMaxY.ForeColor = Color.Black;
            tbxMaxY.Location = new Point(304, 75);
            tbxMaxY.Name = "tbxMaxY";
            tbxMaxY.Size = new Size(133, 21);
            tbxMaxY.TabIndex = 4;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.BackColor = Color.Transparent;
            label5.ForeColor = Color.Black;
            label5.Location = new Point(3, 42);
            label5.Name = "label5";
            label5.Size = new Size(65, 12);
            label5.TabIndex = 0;
            label5.Text = "";
            // 
            // tbxStorageDir
            // 
            tbxStorageDir.BackColor = Color.White;
            tbxStorageDir.ForeColor = Color.Black;
            tbxStorageDir.Location = new Point(71, 37);
            tbxStorageDir.Name = "tbxStorageDir";
            tbxStorageDir.Size = new Size(283, 21);
            tbxStorageDir.TabIndex = 5;
            // 
            // btnSelectStorageDir
            // 
            btnSelectStorageDir.AccessibleRole = AccessibleRole.PushButton;
            btnSelectStorageDir.ColorTable = eButtonColor.BlueWithBackground;
            btnSelectStorageDir.Location = new Point(360, 37);
            btnSelectStorageDir.Name = "btnSelectStorageDir";
            btnSelectStorageDir.Size = new Size(57, 21);
            btnSelectStorageDir.Style = eDotNetBarStyle.StyleManagerControlled;
            btnSelectStorageDir.SymbolSize = 13f;
            btnSelectStorageDir.TabIndex = 6;
            btnSelectStorageDir.Text = "";
            btnSelectStorageDir.Click += btnSelectStorageDir_Click;
            // 
            // dataGridViewXLevels
            // 
            dataGridViewXLevels.AllowUserToAddRows = false;
            dataGridViewXLevels.BackgroundColor = Color.White;
            dataGridViewXLevels.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("", 9f);
            dataGridViewCellStyle1.ForeColor = Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = Color.Black;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dataGridViewXLevels.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridViewXLevels.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewXLevels.Columns.AddRange(new DataGridViewColumn[] { colSelected, colLevel, colRow, colColumn, colTileNum, colSize, colResolution });
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = Color.White;
            dataGridViewCellStyle2.Font = new Font("", 9f);
            dataGridViewCellStyle2.ForeColor = Color.Black;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = Color.Black;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dataGridViewXLevels.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridViewXLevels.EditMode = DataGridViewEditMode.EditProgrammatically;
            dataGridViewXLevels.EnableHeadersVisualStyles = false;
            dataGridViewXLevels.GridColor = Color.FromArgb(155, 155, 157);
            dataGridViewXLevels.Location = new Point(14, 261);
            dataGridViewXLevels.Name = "dataGridViewXLevels";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("", 9f);
            dataGridViewCellStyle3.ForeColor = Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = Color.Black;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            dataGridViewXLevels.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            dataGridViewXLevels.RowHeadersWidth = 4;
            dataGridViewXLevels.RowTemplate.Height = 23;
            dataGridViewXLevels.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridViewXLevels.Size = new Size(427, 236);
            dataGridViewXLevels.TabIndex = 14;
            dataGridViewXLevels.CellClick += dataGridViewXLevels_CellClick;
            // 
            // colSelected
            // 
            colSelected.FillWeight = 20f;
            colSelected.HeaderText = "";
            colSelected.Name = "colSelected";
            colSelected.Width = 20;
            // 
            // colLevel
            // 
            colLevel.HeaderText = "";
            colLevel.Name = "colLevel";
            colLevel.Resizable = DataGridViewTriState.True;
            colLevel.SortMode = DataGridViewColumnSortMode.NotSortable;
            colLevel.Width = 50;
            // 
            // colRow
            // 
            colRow.HeaderText = "";
            colRow.Name = "colRow";
            colRow.Width = 30;
            // 
            // colColumn
            // 
            colColumn.HeaderText = "";
            colColumn.Name = "colColumn";
            colColumn.Width = 30;
            // 
            // colTileNum
            // 
            colTileNum.HeaderText = "";
            colTileNum.Name = "colTileNum";
            colTileNum.Width = 80;
            // 
            // colSize
            // 
            colSize.HeaderText = "";
            colSize.Name = "colSize";
            colSize.Width = 80;
            // 
            // colResolution
            // 
            colResolution.HeaderText = "";
            colResolution.Name = "colResolution";
            colResolution.Width = 130;
            // 
            // btnSelectAll
            // 
            btnSelectAll.AccessibleRole = AccessibleRole.PushButton;
            btnSelectAll.ColorTable = eButtonColor.BlueWithBackground;
            btnSelectAll.Location = new Point(22, 232);
            btnSelectAll.Name = "btnSelectAll";
            btnSelectAll.Size = new Size(45, 23);
            btnSelectAll.Style = eDotNetBarStyle.StyleManagerControlled;
            btnSelectAll.TabIndex = 11;
            btnSelectAll.Text = "";
            btnSelectAll.Click += btnSelectAll_Click;
            // 
            // btnInvertSelection
            // 
            btnInvertSelection.AccessibleRole = AccessibleRole.PushButton;
            btnInvertSelection.ColorTable = eButtonColor.BlueWithBackground;
            btnInvertSelection.Location = new Point(73, 232);
            btnInvertSelection.Name = "btnInvertSelection";
            btnInvertSelection.Size = new Size(45, 23);
            btnInvertSelection.Style = eDotNetBarStyle.StyleManagerControlled;
            btnInvertSelection.TabIndex = 12;
            btnInvertSelection.Text = "";
            btnInvertSelection.Click += btnInvertSelection_Click;
            // 
            // btnClearSelection
            // 
            btnClearSelection.AccessibleRole = AccessibleRole.PushButton;
            btnClearSelection.ColorTable = eButtonColor.BlueWithBackground;
            btnClearSelection.Location = new Point(124, 232);
            btnClearSelection.Name = "btnClearSelection";
            btnClearSelection.Size = new Size(45, 23);
            btnClearSelection.Style = eDotNetBarStyle.StyleManagerControlled;
            btnClearSelection.TabIndex = 13;
            btnClearSelection.Text = "";
            btnClearSelection.Click += btnClearSelection_Click;
            // 
            // btnOK
            // 
            btnOK.AccessibleRole = AccessibleRole.PushButton;
            btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnOK.ColorTable = eButtonColor.BlueWithBackground;
            btnOK.Location = new Point(86, 507);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(97, 23);
            btnOK.Style = eDotNetBarStyle.StyleManagerControlled;
            btnOK.Symbol = "";
            btnOK.SymbolSize = 13f;
            btnOK.TabIndex = 15;
            btnOK.Text = "";
            btnOK.Click += btnOK_Click;
            // 
            // btnCancel
            // 
            btnCancel.AccessibleRole = AccessibleRole.PushButton;
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnCancel.ColorTable = eButtonColor.BlueWithBackground;
            btnCancel.Location = new Point(267, 507);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(97, 23);
            btnCancel.Style = eDotNetBarStyle.StyleManagerControlled;
            btnCancel.Symbol = "";
            btnCancel.SymbolSize = 13f;
            btnCancel.TabIndex = 16;
            btnCancel.Text = "";
            btnCancel.Click += btnCancel_Click;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.BackColor = Color.Transparent;
            label6.ForeColor = Color.Black;
            label6.Location = new Point(3, 11);
            label6.Name = "label6";
            label6.Size = new Size(65, 12);
            label6.TabIndex = 0;
            label6.Text = "";
            // 
            // tbxTaskName
            // 
            tbxTaskName.BackColor = Color.White;
            tbxTaskName.ForeColor = Color.Black;
            tbxTaskName.Location = new Point(71, 8);
            tbxTaskName.Name = "tbxTaskName";
            tbxTaskName.Size = new Size(128, 21);
            tbxTaskName.TabIndex = 7;
            // 
            // progressBarX
            // 
            progressBarX.BackColor = Color.Transparent;
            progressBarX.BackgroundImageLayout = ImageLayout.None;
            progressBarX.BackgroundStyle.BackColor = Color.GhostWhite;
            progressBarX.BackgroundStyle.BackColor2 = Color.GhostWhite;
            progressBarX.BackgroundStyle.BackColorGradientAngle = 90;
            progressBarX.BackgroundStyle.BackColorGradientType = eGradientType.Radial;
            progressBarX.BackgroundStyle.BorderBottom = eStyleBorderType.Solid;
            progressBarX.BackgroundStyle.BorderBottomColor = Color.GhostWhite;
            progressBarX.BackgroundStyle.BorderBottomWidth = 1;
            progressBarX.BackgroundStyle.BorderColor = Color.GhostWhite;
            progressBarX.BackgroundStyle.BorderColor2 = Color.GhostWhite;
            progressBarX.BackgroundStyle.BorderColorLight = Color.GhostWhite;
            progressBarX.BackgroundStyle.BorderColorLight2 = Color.GhostWhite;
            progressBarX.BackgroundStyle.BorderLeft = eStyleBorderType.Solid;
            progressBarX.BackgroundStyle.BorderLeftColor = Color.GhostWhite;
            progressBarX.BackgroundStyle.BorderLeftWidth = 1;
            progressBarX.BackgroundStyle.BorderRight = eStyleBorderType.Solid;
            progressBarX.BackgroundStyle.BorderRightColor = Color.GhostWhite;
            progressBarX.BackgroundStyle.BorderRightWidth = 1;
            progressBarX.BackgroundStyle.BorderTop = eStyleBorderType.Solid;
            progressBarX.BackgroundStyle.BorderTopColor = Color.GhostWhite;
            progressBarX.BackgroundStyle.BorderTopWidth = 1;
            progressBarX.BackgroundStyle.Class = "";
            progressBarX.BackgroundStyle.CornerDiameter = 10;
            progressBarX.BackgroundStyle.CornerType = eCornerType.Rounded;
            progressBarX.BackgroundStyle.CornerTypeBottomLeft = eCornerType.Rounded;
            progressBarX.BackgroundStyle.CornerTypeBottomRight = eCornerType.Rounded;
            progressBarX.BackgroundStyle.CornerTypeTopLeft = eCornerType.Rounded;
            progressBarX.BackgroundStyle.CornerTypeTopRight = eCornerType.Rounded;
            progressBarX.BackgroundStyle.TextAlignment = eStyleTextAlignment.Center;
            progressBarX.BackgroundStyle.TextColor = Color.Black;
            progressBarX.ChunkColor = Color.Orange;
            progressBarX.ChunkColor2 = Color.OrangeRed;
            progressBarX.ChunkGradientAngle = 9;
            progressBarX.Cursor = Cursors.Default;
            progressBarX.Font = new Font("", 9f, FontStyle.Regular, GraphicsUnit.Point, (byte)134);
            progressBarX.ForeColor = Color.Black;
            progressBarX.ImeMode = ImeMode.NoControl;
            progressBarX.Location = new Point(14, 471);
            progressBarX.Name = "progressBarX";
            progressBarX.Size = new Size(427, 26);
            progressBarX.Style = eDotNetBarStyle.StyleManagerControlled;
            progressBarX.TabIndex = 34;
            progressBarX.Text = "";
            progressBarX.TextVisible = true;
            progressBarX.Value = 80;
            progressBarX.Visible = false;
            // 
            // threadCountSlider
            // 
            threadCountSlider.BackColor = Color.Transparent;
            threadCountSlider.BackgroundStyle.CornerType = eCornerType.Square;
            threadCountSlider.ForeColor = Color.Black;
            threadCountSlider.Location = new Point(284, 7);
            threadCountSlider.Maximum = 50;
            threadCountSlider.Minimum = 1;
            threadCountSlider.Name = "threadCountSlider";
            threadCountSlider.Size = new Size(133, 23);
            threadCountSlider.Style = eDotNetBarStyle.StyleManagerControlled;
            threadCountSlider.TabIndex = 8;
            threadCountSlider.Text = "";
            threadCountSlider.Value = 10;
            threadCountSlider.ValueChanged += threadCountSlider_ValueChanged;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.BackColor = Color.Transparent;
            label7.ForeColor = Color.Black;
            label7.Location = new Point(209, 11);
            label7.Name = "label7";
            label7.Size = new Size(77, 12);
            label7.TabIndex = 0;
            label7.Text = "";
            // 
            // toAZDBCheckBoxX
            // 
            toAZDBCheckBoxX.AutoSize = true;
            toAZDBCheckBoxX.BackColor = Color.Transparent;
            toAZDBCheckBoxX.BackgroundStyle.CornerType = eCornerType.Square;
            toAZDBCheckBoxX.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            toAZDBCheckBoxX.Checked = true;
            toAZDBCheckBoxX.CheckState = CheckState.Checked;
            toAZDBCheckBoxX.CheckValue = "";
            toAZDBCheckBoxX.Font = new Font("", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
            toAZDBCheckBoxX.ForeColor = Color.Black;
            toAZDBCheckBoxX.Location = new Point(185, 68);
            toAZDBCheckBoxX.Name = "toAZDBCheckBoxX";
            toAZDBCheckBoxX.Size = new Size(231, 18);
            toAZDBCheckBoxX.Style = eDotNetBarStyle.StyleManagerControlled;
            toAZDBCheckBoxX.TabIndex = 9;
            toAZDBCheckBoxX.Text = "";
            toAZDBCheckBoxX.CheckedChanged += toAZDBCheckBoxX_CheckedChanged;
            // 
            // toTilesCheckBoxX
            // 
            toTilesCheckBoxX.AutoSize = true;
            toTilesCheckBoxX.BackColor = Color.Transparent;
            toTilesCheckBoxX.BackgroundStyle.CornerType = eCornerType.Square;
            toTilesCheckBoxX.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            toTilesCheckBoxX.Font = new Font("", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
            toTilesCheckBoxX.ForeColor = Color.Black;
            toTilesCheckBoxX.Location = new Point(185, 93);
            toTilesCheckBoxX.Name = "toTilesCheckBoxX";
            toTilesCheckBoxX.Size = new Size(225, 18);
            toTilesCheckBoxX.Style = eDotNetBarStyle.StyleManagerControlled;
            toTilesCheckBoxX.TabIndex = 10;
            toTilesCheckBoxX.Text = "";
            toTilesCheckBoxX.CheckedChanged += toTilesCheckBoxX_CheckedChanged;
            // 
            // highlighter
            // 
            highlighter.ContainerControl = this;
            // 
            // compressLevelTextBox
            // 
            compressLevelTextBox.Location = new Point(118, 78);
            compressLevelTextBox.Name = "compressLevelTextBox";
            compressLevelTextBox.Size = new Size(38, 21);
            compressLevelTextBox.TabIndex = 52;
            compressLevelTextBox.Text = "";
            // 
            // isDownloadMarkersLabel
            // 
            isDownloadMarkersLabel.AutoSize = true;
            isDownloadMarkersLabel.BackColor = Color.Transparent;
            isDownloadMarkersLabel.Font = new Font("", 9f);
            isDownloadMarkersLabel.ForeColor = Color.Black;
            isDownloadMarkersLabel.Location = new Point(201, 9);
            isDownloadMarkersLabel.Name = "isDownloadMarkersLabel";
            isDownloadMarkersLabel.Size = new Size(131, 12);
            isDownloadMarkersLabel.TabIndex = 42;
            isDownloadMarkersLabel.Text = "";
            isDownloadMarkersLabel.Visible = false;
            // 
            // isDownloadMarkersSwitchButton
            // 
            isDownloadMarkersSwitchButton.BackColor = Color.White;
            isDownloadMarkersSwitchButton.BackgroundStyle.CornerType = eCornerType.Square;
            isDownloadMarkersSwitchButton.ForeColor = Color.Black;
            isDownloadMarkersSwitchButton.Location = new Point(375, 4);
            isDownloadMarkersSwitchButton.Name = "isDownloadMarkersSwitchButton";
            isDownloadMarkersSwitchButton.OffText = "";
            isDownloadMarkersSwitchButton.OnText = "";
            isDownloadMarkersSwitchButton.Size = new Size(66, 22);
            isDownloadMarkersSwitchButton.Style = eDotNetBarStyle.StyleManagerControlled;
            isDownloadMarkersSwitchButton.SwitchBackColor = Color.FromArgb(224, 224, 224);
            isDownloadMarkersSwitchButton.SwitchBorderColor = Color.Gray;
            isDownloadMarkersSwitchButton.TabIndex = 18;
            isDownloadMarkersSwitchButton.Value = true;
            isDownloadMarkersSwitchButton.ValueObject = "";
            isDownloadMarkersSwitchButton.Visible = false;
            // 
            // label8
            // 
            label8.BackColor = Color.Transparent;
            label8.Font = new Font("", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
            label8.ForeColor = Color.Navy;
            label8.Location = new Point(483, 9);
            label8.Name = "label8";
            label8.Size = new Size(293, 33);
            label8.TabIndex = 44;
            label8.Text = "";
            // 
            // superTooltip
            // 
            superTooltip.DefaultTooltipSettings = new SuperTooltipInfo("", "", "", null, null, eTooltipColor.Gray);
            superTooltip.ShowTooltipImmediately = true;
            // 
            // compressCheckBox
            // 
            compressCheckBox.AutoSize = true;
            compressCheckBox.Location = new Point(9, 80);
            compressCheckBox.Name = "compressCheckBox";
            compressCheckBox.Size = new Size(48, 16);
            superTooltip.SetSuperTooltip(compressCheckBox, new SuperTooltipInfo("", "", "", null, null, eTooltipColor.Lemon, true, false, new Size(280, 180)));
            compressCheckBox.TabIndex = 51;
            compressCheckBox.Text = "";
            compressCheckBox.UseVisualStyleBackColor = true;
            // 
            // outputSettingPanel
            // 
            outputSettingPanel.BackColor = Color.Transparent;
            outputSettingPanel.BorderStyle = BorderStyle.FixedSingle;
            outputSettingPanel.Controls.Add(toTilesCheckBoxX);
            outputSettingPanel.Controls.Add(toAZDBCheckBoxX);
            outputSettingPanel.Controls.Add(compressLevelTextBox);
            outputSettingPanel.Controls.Add(tbxTaskName);
            outputSettingPanel.Controls.Add(tbxStorageDir);
            outputSettingPanel.Controls.Add(compressLevelLabel);
            outputSettingPanel.Controls.Add(compressCheckBox);
            outputSettingPanel.Controls.Add(threadCountSlider);
            outputSettingPanel.Controls.Add(label5);
            outputSettingPanel.Controls.Add(label6);
            outputSettingPanel.Controls.Add(label7);
            outputSettingPanel.Controls.Add(btnSelectStorageDir);
            outputSettingPanel.Location = new Point(14, 105);
            outputSettingPanel.Name = "outputSettingPanel";
            outputSettingPanel.Size = new Size(427, 121);
            outputSettingPanel.TabIndex = 49;
            // 
            // compressLevelLabel
            // 
            compressLevelLabel.AutoSize = true;
            compressLevelLabel.Location = new Point(58, 81);
            compressLevelLabel.Name = "compressLevelLabel";
            compressLevelLabel.Size = new Size(53, 12);
            compressLevelLabel.TabIndex = 53;
            compressLevelLabel.Text = "";
            // 
            // infoPictureBox
            // 
            infoPictureBox.BackgroundImageLayout = ImageLayout.None;
            infoPictureBox.Image = Properties.Resources.pop;
            infoPictureBox.Location = new Point(455, 11);
            infoPictureBox.Name = "infoPictureBox";
            infoPictureBox.Size = new Size(24, 24);
            infoPictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            infoPictureBox.TabIndex = 50;
            infoPictureBox.TabStop = false;
            // 
            // linkLabel1
            // 
            linkLabel1.AutoSize = true;
            linkLabel1.Font = new Font("", 9f, FontStyle.Bold, GraphicsUnit.Point, (byte)134);
            linkLabel1.LinkColor = Color.Red;
            linkLabel1.Location = new Point(213, 238);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Size = new Size(213, 12);
            linkLabel1.TabIndex = 51;
            linkLabel1.TabStop = true;
            linkLabel1.Text = "";
            linkLabel1.Visible = false;
            linkLabel1.LinkClicked += linkLabel1_LinkClicked;
            // 
            // isSplitLabel
            // 
            isSplitLabel.AutoSize = true;
            isSplitLabel.BackColor = Color.Transparent;
            isSplitLabel.ForeColor = Color.Black;
            isSplitLabel.Location = new Point(223, 9);
            isSplitLabel.Name = "isSplitLabel";
            isSplitLabel.Size = new Size(77, 12);
            isSplitLabel.TabIndex = 41;
            isSplitLabel.Text = "";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.BackColor = Color.Transparent;
            label9.ForeColor = Color.DarkGray;
            label9.Location = new Point(13, 30);
            label9.Name = "label9";
            label9.Size = new Size(425, 12);
            label9.TabIndex = 52;
            label9.Text = "";
            // 
            // notDownloadMarkersLabel
            // 
            notDownloadMarkersLabel.AutoSize = true;
            notDownloadMarkersLabel.BackColor = Color.Transparent;
            notDownloadMarkersLabel.ForeColor = Color.Black;
            notDownloadMarkersLabel.Location = new Point(336, 9);
            notDownloadMarkersLabel.Name = "notDownloadMarkersLabel";
            notDownloadMarkersLabel.Size = new Size(101, 12);
            notDownloadMarkersLabel.TabIndex = 53;
            notDownloadMarkersLabel.Text = "";
            // 
            // mapNameLabel
            // 
            mapNameLabel.AutoSize = true;
            mapNameLabel.BackColor = Color.Transparent;
            mapNameLabel.ForeColor = Color.Black;
            mapNameLabel.Location = new Point(13, 9);
            mapNameLabel.Name = "mapNameLabel";
            mapNameLabel.Size = new Size(53, 12);
            mapNameLabel.TabIndex = 54;
            mapNameLabel.Text = "";
            // 
            // exportMap1
            // 
            exportMap1.BackColor = Color.Transparent;
            exportMap1.ForeColor = Color.Black;
            exportMap1.Location = new Point(445, 41);
            exportMap1.Name = "exportMap1";
            exportMap1.Size = new Size(550, 529);
            exportMap1.TabIndex = 17;
            // 
            // NewMapDownloadForm
            // 
            AutoScaleMode = AutoScaleMode.None;
            CaptionFont = new Font("", 10f);
            ClientSize = new Size(755, 539);
            Controls.Add(mapNameLabel);
            Controls.Add(notDownloadMarkersLabel);
            Controls.Add(label9);
            Controls.Add(isDownloadMarkersSwitchButton);
            Controls.Add(isSplitLabel);
            Controls.Add(linkLabel1);
            Controls.Add(infoPictureBox);
            Controls.Add(tbxMaxY);
            Controls.Add(tbxMaxX);
            Controls.Add(tbxMinY);
            Controls.Add(tbxMinX);
            Controls.Add(outputSettingPanel);
            Controls.Add(label8);
            Controls.Add(isDownloadMarkersLabel);
            Controls.Add(exportMap1);
            Controls.Add(progressBarX);
            Controls.Add(dataGridViewXLevels);
            Controls.Add(btnClearSelection);
            Controls.Add(btnInvertSelection);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            Controls.Add(btnSelectAll);
            Controls.Add(label4);
            Controls.Add(label2);
            Controls.Add(label3);
            Controls.Add(label1);
            DoubleBuffered = true;
            Font = new Font("", 9f);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = (Icon)resources.GetObject("$this.Icon");
            MaximizeBox = false;
            Name = "NewMapDownloadForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "";
            Load += NewDownloadTaskForm_Load;
            ((ISupportInitialize)dataGridViewXLevels).EndInit();
            outputSettingPanel.ResumeLayout(false);
            outputSettingPanel.PerformLayout();
            ((ISupportInitialize)infoPictureBox).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        //实例化“地图下载”窗体
        private void NewDownloadTaskForm_Load(object sender, EventArgs e)
        {
            // Professional and Standard licenses show the help link; other license types leave it
            // hidden.
            if (SN.FastGetRegisterType() == LicenseType.Pro || SN.FastGetRegisterType() == LicenseType.Standard)
            {
                linkLabel1.Visible = true;
            }

            mapNameLabel.Text = "地图名称:<b><font color=\"#FF0000\">" + ((ProviderBase)MapControl.MapProvider).CnName + "</font></b>";

            // The sheet-tile count is written into isSplitLabel only when sheet tiles were
            // supplied.
            if (SheetLineTiles != null && SheetLineTiles.Count > 0)
            {
                isSplitLabel.Text = string.Format("{0}", (object)(SheetLineTiles.Count));
            }

            // With markers present, the marker count label and the include-markers switch are
            // shown, and the not-downloading-markers label is hidden.
            if (Markers != null && Markers.Count > 0)
            {
                mapNameLabel.Text = isSplitLabel.Text;
                isSplitLabel.Visible = false;
                isDownloadMarkersLabel.Text = string.Format("已选中{0}个点标注", Markers.Count);
                isDownloadMarkersLabel.Visible = true;
                isDownloadMarkersSwitchButton.Visible = true;
                notDownloadMarkersLabel.Visible = false;
            }
            else
            {
                isDownloadMarkersLabel.Visible = false;
                isDownloadMarkersSwitchButton.Visible = false;
                if (SheetLineTiles != null && SheetLineTiles.Count > 0)
                {
                    notDownloadMarkersLabel.Visible = false;
                }
            }

            // Providers other than the two GoogleChina types need a ThirdPartyMap/TileDownload
            // registration. Without it, OK and the grid are disabled and the method returns early,
            // so the export panel, storage folder and level rows are never set up.
            if (!(MapControl.MapProvider is GoogleChinaMapProvider) && !(MapControl.MapProvider is GoogleChinaHybridMapProvider) && !SN.Registered(Function.ThirdPartyMap, Function.TileDownload))
            {
                Width = ((Control)dataGridViewXLevels).Width + 30;
                ((Control)(object)btnOK).Enabled = false;
                ((Control)(object)dataGridViewXLevels).Enabled = false;
                if (PromptUtil.Prompt("当前版本不支持下载此地图，是否前往注册？", "提示", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Process.Start("https://register.example/");
                }
                return;
            }

            tbxTaskName.Focus();
            // Output defaults to the database format with the export panel collapsed, so the form
            // width is the grid width plus 30.
            SetExportVisible(false);
            toAZDBCheckBoxX.Checked = true;
            toTilesCheckBoxX.Checked = false;
            Width = ((Control)dataGridViewXLevels).Width + 30;

            exportMap1.MapProvider = MapControl.MapProvider;

            // The export control is initialised for download use and its log events are routed to
            // toasts; the tile-output branch in btnOK_Click depends on it through
            // BuildExportParam.
            exportMap1.Init(ExportDisplayStyle.ForDownload);

            exportMap1.LogEvent += exportMap1_LogEvent;

            ((Control)(object)btnOK).Enabled = true;
            ((Control)(object)dataGridViewXLevels).Enabled = true;

            ((Control)(object)progressBarX).Visible = false;

            CenterToParent();

            // An empty configured download path falls back to a Data folder under the startup
            // path, with backslashes turned into forward slashes.
            tbxStorageDir.Text = string.IsNullOrEmpty(ApplicationConfig.DownloadPath) ? (Application.StartupPath + "\\Data" ).Replace('\\', '/') : ApplicationConfig.DownloadPath ;

            ((DataGridView)(object)dataGridViewXLevels).Rows.Clear();

            // Param may have been set before the form loaded; refilling here brings the boxes and
            // grid in line with it.
            ParamToUI();
            FillLevels();
        }
       
        //导出图片的log输出回掉函数
        private void exportMap1_LogEvent(string log, bool isPrompt = false, int promptType = 0, bool isProgressInfo = false)
        {
            // Only prompt messages are shown. Type 0 gives an info toast, 1 a warning, and any
            // other value an error toast held for 7 seconds. Non-prompt logs are dropped.
            if (isPrompt)
            {
                switch (promptType)
                {
                    case 0:
                        PromptUtilX.PromptX(this, log, 5, eToastPosition.MiddleCenter);
                        return;
                    case 1:
                        PromptUtilX.WarnX(this, log, 5, eToastPosition.TopCenter);
                        return;
                }
                PromptUtilX.ErrorX(this, log, 7, eToastPosition.BottomCenter);
            }
        }

        //参数对象转换为界面元素
        private void ParamToUI()
        {
            // Invariant culture keeps the decimal point as '.', so UIToParam can parse these texts
            // back with the same culture whatever the system locale.
            tbxMinX.Text = param.MinX.ToString(CultureInfo.InvariantCulture);
            tbxMaxY.Text = param.MaxY.ToString(CultureInfo.InvariantCulture);
            tbxMinY.Text = param.MinY.ToString(CultureInfo.InvariantCulture);
            tbxMaxX.Text = param.MaxX.ToString(CultureInfo.InvariantCulture);
        }

        //界面元素转换为参数对象
        private bool UIToParam()
        {
            // Fields are parsed in a fixed order: MinX, MaxX, MinY, MaxY. The first bad one is
            // highlighted red and stops the method, but fields parsed before it have already been
            // written into param. Each field that parses has its highlight cleared.
            try
            {
                param.MinX = double.Parse(tbxMinX.Text, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                PromptUtilX.WarnX(this, "左上角纬度不是有效数字。", 5, eToastPosition.MiddleCenter);
                highlighter.SetHighlightColor(tbxMinX, eHighlightColor.Red);
                return false;
            }
            highlighter.SetHighlightColor(tbxMinX, eHighlightColor.None);
            try
            {
                param.MaxX = double.Parse(tbxMaxX.Text, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                PromptUtilX.WarnX(this, "右下角纬度不是有效数字。", 5, eToastPosition.MiddleCenter);
                highlighter.SetHighlightColor(tbxMaxX, eHighlightColor.Red);
                return false;
            }
            highlighter.SetHighlightColor(tbxMaxX, eHighlightColor.None);
            try
            {
                param.MinY = double.Parse(tbxMinY.Text, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                PromptUtilX.WarnX(this, "左上角经度不是有效数字。", 5, eToastPosition.MiddleCenter);
                highlighter.SetHighlightColor(tbxMinY, eHighlightColor.Red);
                return false;
            }
            highlighter.SetHighlightColor(tbxMinY, eHighlightColor.None);
            try
            {
                param.MaxY = double.Parse(tbxMaxY.Text, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                PromptUtilX.WarnX(this, "右下角经度不是有效数字。", 5, eToastPosition.MiddleCenter);
                highlighter.SetHighlightColor(tbxMaxY, eHighlightColor.Red);
                return false;
            }
            highlighter.SetHighlightColor(tbxMaxY, eHighlightColor.None);
            return true;
        }

        //选择文件夹
        private void btnSelectStorageDir_Click(object sender, EventArgs e)
        {
            // The chosen path replaces the storage box text; cancelling the dialog leaves the box
            // unchanged.
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            folderBrowserDialog.Description = "请选择一个文件夹保存下载结果。";
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                tbxStorageDir.Text = folderBrowserDialog.SelectedPath;
            }
        }

        //填充level
        private void FillLevels()
        {
            ((DataGridView)(object)dataGridViewXLevels).Rows.Clear();
            // One row per zoom level from MinZoom up to MaxZoom, or up to 19 when the provider
            // sets no maximum.
            int num = MapControl.MapProvider.MinZoom;
            int num2 = ((!MapControl.MapProvider.MaxZoom.HasValue) ? 19 : MapControl.MapProvider.MaxZoom.Value);
            for (int i = num; i <= num2; i++)
            {
                // The top-left tile comes from (MaxY, MinX) and the bottom-right tile from (MinY,
                // MaxX). Both ends are counted, so the tile spans are inclusive.
                GPoint gPoint = MapControl.MapProvider.Projection.FromLatLngToTileXY(param.MaxY, param.MinX, i);
                GPoint gPoint2 = MapControl.MapProvider.Projection.FromLatLngToTileXY(param.MinY, param.MaxX, i);
                // Example: top-left tile (10,20) and bottom-right tile (12,23) give 3 columns and
                // 4 rows, so 12 tiles and a size string for 12 × 30 = 360.
                long num3 = gPoint2.X - gPoint.X + 1;
                long num4 = gPoint2.Y - gPoint.Y + 1;
                // Cell order: [0] selected flag, [1] level, [2] rows, [3] columns, [4] tile count,
                // [5] size, [6] level scale. CanRowSelect and the cell click read index 4 as the
                // tile count.
                var array = new object[7]
                {
                    false,
                    string.Format("{0}", i),
                    num4.ToString(CultureInfo.InvariantCulture),
                    num3.ToString(CultureInfo.InvariantCulture),
                    (num4 * num3).ToString(CultureInfo.InvariantCulture),
                    "",
                    (string.Concat("", MapControl.MapProvider.Projection.GetLevelScale(i)))
                };
                array[5] = FileUtil.GetSizeString(num4 * num3 * 30);
                // The rows were cleared at the top of this method, so each level appends a new
                // row; the else branch would keep an existing row's checkbox value while
                // refreshing its other cells.
                if (((DataGridView)(object)dataGridViewXLevels).Rows.Count - 1 <= i - num)
                {
                    ((DataGridView)(object)dataGridViewXLevels).Rows.Add(array);
                }
                else
                {
                    // Keeps the user's existing tick for this level when its numbers are
                    // refreshed.
                    array[0] = ((DataGridView)(object)dataGridViewXLevels).Rows[i - num].Cells[0].Value;
                    ((DataGridView)(object)dataGridViewXLevels).Rows[i - num].SetValues(array);
                }
                ((DataGridView)(object)dataGridViewXLevels).Rows[i - num].Tag = i;
            }
            // Trims trailing rows beyond the level range, so the grid never keeps rows for levels
            // the provider no longer offers.
            while (((DataGridView)(object)dataGridViewXLevels).Rows.Count - 1 > num2 - num + 1)
            {
                ((DataGridView)(object)dataGridViewXLevels).Rows.RemoveAt(((DataGridView)(object)dataGridViewXLevels).Rows.Count - 1);
            }
            ((Control)(object)dataGridViewXLevels).Refresh();
        }

        //取消下载任务
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Sets the Cancel result so a caller using ShowDialog can tell this exit apart from a
            // task that was started.
            Close();
            base.DialogResult = DialogResult.Cancel;
        }

        //任务确认
        private void btnOK_Click(object sender, EventArgs e)
        {
            //判断待创建下载任务的参数是否合法
            try
            {
                // Validation runs in order: coordinates, task name, storage folder, at least one
                // level, then the target file must not already exist. Each failure highlights its
                // control and returns with the form still open.
                if (!UIToParam())
                {
                    return;
                }
                if (string.IsNullOrEmpty(tbxTaskName.Text.Trim()))
                {
                    PromptUtilX.WarnX(this, "任务名称不能为空。", 5, eToastPosition.MiddleCenter);
                    highlighter.SetHighlightColor(tbxTaskName, eHighlightColor.Red);
                    return;
                }
                highlighter.SetHighlightColor(tbxTaskName, eHighlightColor.None);
                if (string.IsNullOrEmpty(tbxStorageDir.Text.Trim()))
                {
                    PromptUtilX.WarnX(this, "存储目录不能为空。", 5, eToastPosition.MiddleCenter);
                    highlighter.SetHighlightColor(tbxStorageDir, eHighlightColor.Red);
                    return;
                }
                highlighter.SetHighlightColor(tbxStorageDir, eHighlightColor.None);
                List<int> levels = GetLevels();
                if (levels == null || levels.Count <= 0)
                {
                    PromptUtilX.WarnX(this, "未选择任何下载等级。", 5, eToastPosition.MiddleCenter);
                    highlighter.SetHighlightColor(dataGridViewXLevels, eHighlightColor.Red);
                    return;
                }
                highlighter.SetHighlightColor(dataGridViewXLevels, eHighlightColor.None);

                // The database file name is built and checked for both output formats, so a task
                // name already used in this folder is rejected even for tile output.
                var dataBaseFileName = GetDataBaseFileName(tbxTaskName.Text.Trim());
                var fileInfo = new FileInfo(dataBaseFileName);
                if (fileInfo.Exists)
                {
                    PromptUtilX.WarnX(this, "文件已存在。", 5, eToastPosition.MiddleCenter);
                    highlighter.SetHighlightColor(tbxTaskName, eHighlightColor.Red);
                    return;
                }
                highlighter.SetHighlightColor(tbxTaskName, eHighlightColor.None);

                var isCompress = false;
                // 75 is used when compression is on but the level box is empty; non-integer text
                // is rejected. The value is not range-checked here.
                int compressLevel = 75;
                ExportParam exportParam = null;

                // Compression applies only to database output, and only while its checkbox is
                // enabled and ticked; tile output disables that checkbox.
                if (toAZDBCheckBoxX.Checked && compressCheckBox.Enabled && compressCheckBox.Checked)
                {
                    isCompress = true;
                    if (!string.IsNullOrEmpty(compressLevelTextBox.Text))
                    {
                        if (!int.TryParse(compressLevelTextBox.Text, out compressLevel))
                        {
                            PromptUtilX.WarnX(this, "数据压缩质量参数必须为整数。", 5, eToastPosition.MiddleCenter);
                            highlighter.SetHighlightColor(compressLevelTextBox, eHighlightColor.Red);
                            return;
                        }
                    }
                    highlighter.SetHighlightColor(compressLevelTextBox, eHighlightColor.None);
                }

                if (toTilesCheckBoxX.Checked)
                {
                    // Tile output takes its settings from the export control, then has its
                    // destination and levels replaced with this form's folder and the selected
                    // levels.
                    exportParam = exportMap1.BuildExportParam();
                    exportParam.DstPath = tbxStorageDir.Text.Trim();
                    exportParam.Levels = levels;
                }

                // RectLatLng is given (MaxY, MinX) as its top-left corner, width MaxX − MinX and
                // height MaxY − MinY. Example: MinX 116, MaxX 117, MinY 39, MaxY 40 give a 1 × 1
                // box with its corner at (40, 116).
                var downloadTask = new DownloadTask(MapControl.MapProvider, tbxTaskName.Text.Trim(),
                                        new RectLatLng(param.MaxY, param.MinX, param.MaxX - param.MinX,
                                            param.MaxY - param.MinY), levels, dataBaseFileName,
                                        isDownloadMarkersSwitchButton.Value ? Markers : new List<Marker>(),
                                        exportParam);

                downloadTask.ThreadCount = threadCountSlider.Value;
                downloadTask.Boundaries = Bounaries;
                downloadTask.IsCompress = isCompress;
                downloadTask.CompressLevel = compressLevel;
                downloadTask.SheetLineTiles = SheetLineTiles;
                

                // The completion handler is attached before StartCaculate, so a fast calculation
                // cannot finish before anything is listening; assigning Caculator also attaches
                // progress reporting.
                var caculator = new GridTilesCalculator();
                caculator.CaculateTilesCompleteEvent += onCaculateTilesCompleteHandler;
                Caculator = caculator;
                caculator.StartCaculate(downloadTask);
                // The grid gives up the bar's height plus 10 pixels only the first time the bar is
                // shown, so repeated clicks do not keep shrinking it.
                if (!((Control)progressBarX).Visible)
                {
                    ((Control)dataGridViewXLevels).Height -= ((Control)progressBarX).Height + 10;
                    ((Control)progressBarX).Visible = true;
                }
                ((Control)btnOK).Enabled = false;
                // OK stays disabled while the calculation runs, and other windows are told to open
                // the download task view.
                if (OpenDownloadTaskWindowEvent != null)
                {
                    OpenDownloadTaskWindowEvent();
                }
            }
            catch (Exception ex)
            {
                // Any exception during validation or task setup is logged with its message, and
                // the user sees a generic error toast.
                var message = "配置参数不合法。" + ex.Message;
                LogUtil.Error(message, ex);
                PromptUtilX.ErrorX(this, "对不起，下载过程中发生了错误。", 7, eToastPosition.MiddleCenter);
            }
        }

        /// <summary>
        /// progress is a fraction: 0.4567 sets the bar to 45 and the text to 45.67% with the
        /// current level z. BeginInvoke hands the update to the UI thread without blocking the
        /// caller.
        /// </summary>
        private void onDisplayProgress(DownloadTask task, int z, double progress)
        {
            MethodInvoker methodInvoker = delegate
            {
                progressBarX.Value = (int)(progress * 100.0);
                ((Control)(object)progressBarX).Text = string.Format("执行进度: {0:F2}%，当前切片级别:{1}", progress * 100.0, z);
            };
            try
            {
                ((Control)(object)this).BeginInvoke((Delegate)methodInvoker);
            }
            catch (Exception exz)
            {
                // If posting to the form fails, the error is logged and this update is skipped.
                LogUtil.Error(exz, null);
            }
        }

        //切片计算完成后开始下载
        private void onCaculateTilesCompleteHandler(DownloadTask task)
        {
            // Runs on the UI thread via BeginInvoke: the task's display status is set, it is
            // registered with the factory, download starts, and the form closes.
            MethodInvoker methodInvoker = delegate
            {
                task.DisplayStatus = DownloadDisplayStatus.DownloadMessage;
                DownloadTaskFactory.Add(task, true);
                DownloadTaskFactory.StartDownload(task);
                ((Form)(object)this).Close();

            };
            try
            {
                ((Control)(object)this).BeginInvoke((Delegate)methodInvoker);
            }
            catch (Exception exz)
            {
                LogUtil.Error(exz, null);
            }
        }

        //根据任务名称获取离线数据包全路径
        private string GetDataBaseFileName(string taskName)
        {
            // Path.GetFullPath resolves a relative folder against the current directory, and a
            // separator is added only if missing. Example: "D:\maps" with task "city" gives
            // "D:\maps\city.azdb".
            var text = tbxStorageDir.Text.Trim();
            text = Path.GetFullPath(text);
            if (!text.EndsWith("/") && !text.EndsWith("\\"))
            {
                text += "\\";
            }
            return text + taskName + ".azdb";
        }

        //获取下载的层级
        private List<int> GetLevels()
        {
            // Returns zoom levels read from each ticked row's Tag, in grid order. Rows without a
            // Tag are skipped even when ticked.
            var list = new List<int>();
            foreach (DataGridViewRow row in (IEnumerable)((DataGridView)(object)dataGridViewXLevels).Rows)
            {
                // FillLevels always writes a bool into the first cell, which this cast relies on.
                var flag = (bool)row.Cells[0].Value;
                if (row.Tag != null)
                {
                    var item = int.Parse(row.Tag.ToString());
                    if (flag)
                    {
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        private bool CanRowSelect(DataGridViewRow row)
        {
            // Rows can be ticked only for the two GoogleChina provider types or with a
            // ThirdPartyMap registration. With HighLevelTiles every such row is allowed; otherwise
            // a row must be among the first 16 (index 0 to 15) and hold at most 20000 tiles.
            // Example: index 12 with 18000 tiles passes, and index 12 with 25000 tiles fails.
            var isTrueGoogle = MapControl.MapProvider is GoogleChinaMapProvider;
            var IsTrueGoogleHybrid = MapControl.MapProvider is GoogleChinaHybridMapProvider;

            if (isTrueGoogle || IsTrueGoogleHybrid || SN.Registered(Function.ThirdPartyMap, Function.TileDownload))
            {
                if (SN.Registered(Function.HighLevelTiles, Function.TileDownload))
                {
                    return true;
                }
                if (row.Index > 15)
                {
                    return false;
                }
                return Convert.ToInt32(row.Cells[4].Value) <= 20000;
            }
            return false;
        }

        //全选
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Ticks every row CanRowSelect allows and unticks the rest.
            foreach (DataGridViewRow row in (IEnumerable)((DataGridView)(object)dataGridViewXLevels).Rows)
            {
                row.Cells[0].Value = CanRowSelect(row);
            }
        }

        //反选
        private void btnInvertSelection_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in (IEnumerable)((DataGridView)(object)dataGridViewXLevels).Rows)
            {
                // A row becomes ticked only if it was unticked and is allowed; rows that are not
                // allowed end up unticked either way.
                row.Cells[0].Value = CanRowSelect(row) && !(bool)row.Cells[0].Value;
            }
        }

        //清空
        private void btnClearSelection_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in (IEnumerable)((DataGridView)(object)dataGridViewXLevels).Rows)
            {
                // Unticks every row without any license check.
                row.Cells[0].Value = false;
            }
        }

        //行被点击
        private void dataGridViewXLevels_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative index means the header row was clicked, which is ignored.
            int rowIndex = e.RowIndex;
            if (rowIndex < 0)
            {
                return;
            }
            DataGridViewRow dataGridViewRow = dataGridViewXLevels.Rows[rowIndex];
            // This uses only the HighLevelTiles registration or the first-16-rows and 20000-tile
            // limit; it does not apply the provider test that CanRowSelect uses.
            if (SN.Registered(Function.HighLevelTiles, Function.TileDownload)
                || (dataGridViewRow.Index <= 15 && Convert.ToInt32(dataGridViewRow.Cells[4].Value) <= 20000))
            {
                // The tick is toggled in code because the grid's edit mode is programmatic.
                dataGridViewRow.Cells[0].Value = !(bool)dataGridViewRow.Cells[0].Value;
                return;
            }
            // A disallowed row is forced unticked and an upgrade prompt is shown.
            dataGridViewRow.Cells[0].Value = false;
            PromptUtilX.PromptX(this, "请先升级为 标准版 以支持20级以下地图有效下载。", 3, eToastPosition.MiddleCenter);
        }

        //线程设置
        private void threadCountSlider_ValueChanged(object sender, EventArgs e)
        {
            ((Control)(object)threadCountSlider).Text = threadCountSlider.Value.ToString(CultureInfo.InvariantCulture);
        }

        //输出为AZDB
        private void toAZDBCheckBoxX_CheckedChanged(object sender, EventArgs e)
        {
            // Choosing database output collapses the export panel and re-enables the compression
            // controls that tile output disabled.
            if (toAZDBCheckBoxX.Checked)
            {
                SetExportVisible(false);
                compressCheckBox.Enabled = true;
                compressLevelTextBox.Enabled = true;
            }
        }

        //使用文件格式输出
        private void toTilesCheckBoxX_CheckedChanged(object sender, EventArgs e)
        {
            // Unregistered and Trial licenses are pushed back to database output with a warning
            // before any tile settings are shown.
            if (SN.FastGetRegisterType() == LicenseType.Unregistered || SN.FastGetRegisterType() == LicenseType.Trial)
            {
                toAZDBCheckBoxX.Checked = true;
                toTilesCheckBoxX.Checked = false;
                PromptUtilX.WarnX(this, "此功能需要专业版和标准版支持。", 5, eToastPosition.MiddleCenter);
                return;
            }

            // Tile output widens the form to show the export panel and turns compression off,
            // matching the check in btnOK_Click.
            if (toTilesCheckBoxX.Checked )
            {
                PromptUtilX.PromptX(this, "请设置切片输出参数。", 5, eToastPosition.MiddleCenter);
                SetExportVisible(true);
                compressCheckBox.Checked = false;
                compressCheckBox.Enabled = false;
                compressLevelTextBox.Enabled = false;
            }
        }

        //设置导出窗体是否可见
        private void SetExportVisible(bool visible)
        {
            if (visible)
            {
                // With the designer sizes (grid 427, export control 550), showing the panel makes
                // the form 797 wide and hiding it makes it 457.
                Width = ((Control)dataGridViewXLevels).Width + exportMap1.Width - 180;
            }
            else
            {
                Width = ((Control)dataGridViewXLevels).Width + 30;
            }
        }

        private void linkLabel1_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // Any failure to open the help page is swallowed, so clicking the link never raises an
            // error in the form.
            try
            {
                System.Diagnostics.Process.Start("https://docs.example/map-download-guide");
            }
            catch
            {
            }
        }
    }
    
}
