/*
 * Collects the parameters for an elevation download in a modal dialog and closes with OK only once
 * they pass its checks. The four edge boxes are parsed with the invariant culture, so a blank or
 * malformed entry becomes NaN, and okButton_Click rejects it along with reversed or out-of-range
 * edges. The storage path comes either from the owner through SelectStoragePathFunction or from a
 * SaveFileDialog, and both routes end in SetStoragePath, which also moves the radio buttons to
 * match the file's extension. The radio buttons in turn rewrite the path's extension, and OK
 * appends one if it is still missing.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using GalbeRo.UI.MetroForms.Forms;
using GalbeRo.Util;

namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    /// <summary>
    /// 高程下载参数: the area (west, north, east, south in degrees), the spacing of the points in
    /// metres, the coordinate system they are written in and the .csv or .shp file that keeps them.
    /// Read LatLngBounds, Interval, DstPrj and StoragePath after ShowDialog returns OK.
    /// </summary>
    public class InputDownloadParameterForm : DevComponents.DotNetBar.Metro.MetroForm
    {
        /// <summary>
        /// The storage types as SelectStoragePathFunction gets them.
        /// </summary>
        private const string CSV_TYPE = "CSV";
        private const string SHP_TYPE = "SHP";

        /// <summary>
        /// The coordinate systems offered, as EPSG codes, in the order of projectionComboBox.
        /// </summary>
        private static readonly int[] EPSG_CODES = { 4326, 3857, 4490 };

        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.LabelX boundsLabel;
        private DevComponents.DotNetBar.LabelX westLabel;
        private DevComponents.DotNetBar.Controls.TextBoxX westTextBox;
        private DevComponents.DotNetBar.LabelX eastLabel;
        private DevComponents.DotNetBar.Controls.TextBoxX eastTextBox;
        private DevComponents.DotNetBar.LabelX northLabel;
        private DevComponents.DotNetBar.Controls.TextBoxX northTextBox;
        private DevComponents.DotNetBar.LabelX southLabel;
        private DevComponents.DotNetBar.Controls.TextBoxX southTextBox;
        private DevComponents.DotNetBar.LabelX intervalLabel;
        private System.Windows.Forms.NumericUpDown intervalInput;
        private DevComponents.DotNetBar.LabelX projectionLabel;
        private System.Windows.Forms.ComboBox projectionComboBox;
        private DevComponents.DotNetBar.LabelX storageLabel;
        private System.Windows.Forms.RadioButton csvRadioButton;
        private System.Windows.Forms.RadioButton shpRadioButton;
        private DevComponents.DotNetBar.Controls.TextBoxX storagePathTextBox;
        private DevComponents.DotNetBar.ButtonX browseButton;
        private DevComponents.DotNetBar.ButtonX okButton;
        private DevComponents.DotNetBar.ButtonX cancelButton;

        /// <summary>
        /// Null until okButton_Click looks up a WKT; it is assigned before the empty check, so a
        /// failed lookup leaves it null or empty while the dialog stays open.
        /// </summary>
        private string dstPrj;

        public InputDownloadParameterForm()
        {
            InitializeComponent();
            // Starts on the first entry, EPSG 4326; the list is DropDownList, so no text outside
            // the three items can be chosen.
            projectionComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// The spacing the form opens with, in metres.
        /// </summary>
        public int DefaultInterval
        {
            // Clamps to the 1..10000 range set in InitializeComponent, because NumericUpDown
            // throws when Value falls outside Minimum and Maximum; 0 becomes 1 and 20000 becomes
            // 10000.
            set { intervalInput.Value = Math.Max(intervalInput.Minimum, Math.Min(intervalInput.Maximum, value)); }
        }

        /// <summary>
        /// The area to sample, as the four edges shown in the form.
        /// </summary>
        public RectLatLng LatLngBounds
        {
            get
            {
                // Edges go in as west, north, east, south, the same order the setter reads back as
                // Left, Top, Right, Bottom.
                return RectLatLng.FromLTRB(ReadDegrees(westTextBox), ReadDegrees(northTextBox), ReadDegrees(eastTextBox), ReadDegrees(southTextBox));
            }
            set
            {
                // "0.######" keeps at most six decimals and drops trailing zeros, so 33.2319543
                // shows as 33.231954; the invariant culture lets ReadDegrees parse it back with a
                // dot separator.
                westTextBox.Text = value.Left.ToString("0.######", CultureInfo.InvariantCulture);
                northTextBox.Text = value.Top.ToString("0.######", CultureInfo.InvariantCulture);
                eastTextBox.Text = value.Right.ToString("0.######", CultureInfo.InvariantCulture);
                southTextBox.Text = value.Bottom.ToString("0.######", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Picks the storage file for the form ("CSV" or "SHP") and hands it back through the
        /// callback; without it the form asks with its own dialog.
        /// </summary>
        public SelectElevationStoragePathDeleage SelectStoragePathFunction { get; set; }

        /// <summary>
        /// Metres between neighbouring points.
        /// </summary>
        public int Interval
        {
            get { return (int)intervalInput.Value; }
        }

        /// <summary>
        /// WKT of the chosen coordinate system; set when OK is pressed.
        /// </summary>
        public string DstPrj
        {
            get { return dstPrj; }
        }

        /// <summary>
        /// The .csv or .shp file the points go to.
        /// </summary>
        public string StoragePath
        {
            // Trimmed, so a path of only spaces counts as empty in okButton_Click.
            get { return storagePathTextBox.Text.Trim(); }
        }

        private string StorageType
        {
            get { return csvRadioButton.Checked ? CSV_TYPE : SHP_TYPE; }
        }

        private string StorageExtension
        {
            get { return csvRadioButton.Checked ? ".csv" : ".shp"; }
        }

        private static double ReadDegrees(TextBox textBox)
        {
            double value;
            // Float accepts a sign, a decimal point and an exponent but no thousands separator, so
            // "1,5" fails and yields NaN.
            if (!double.TryParse(textBox.Text.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                return double.NaN;
            }
            return value;
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            // The owner gets the current type and SetStoragePath as its reply; the answer may
            // arrive later, so nothing after this call relies on it.
            if (SelectStoragePathFunction != null)
            {
                // The owner's dialog may answer from its own thread.
                SelectStoragePathFunction(StorageType, new ReturnElevationStoragePathDeleage(SetStoragePath));
                return;
            }
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Title = "选择存储位置";
                dialog.AddExtension = true;
                dialog.OverwritePrompt = false;
                // The filter follows the radio button, so the offered extension matches
                // StorageType.
                dialog.Filter = csvRadioButton.Checked ? "CSV文件|*.csv" : "ESRI Shapefile|*.shp";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    SetStoragePath(dialog.FileName);
                }
            }
        }

        private void SetStoragePath(string filePath)
        {
            // Called from another thread, BeginInvoke queues this same method on the UI thread
            // without blocking the caller, so the controls are touched only on their own thread.
            if (InvokeRequired)
            {
                BeginInvoke(new ReturnElevationStoragePathDeleage(SetStoragePath), filePath);
                return;
            }
            storagePathTextBox.Text = filePath;
            // Checking a radio button here fires storageType_CheckedChanged, which finds the
            // extension already matching and leaves the path alone; any other extension leaves the
            // buttons as they are.
            if (filePath.EndsWith(".shp", StringComparison.OrdinalIgnoreCase))
            {
                shpRadioButton.Checked = true;
            }
            else if (filePath.EndsWith(".csv", StringComparison.OrdinalIgnoreCase))
            {
                csvRadioButton.Checked = true;
            }
        }

        /// <summary>
        /// A path of the other type, or with no extension, gets the chosen type's extension.
        /// </summary>
        private void storageType_CheckedChanged(object sender, EventArgs e)
        {
            string path = StoragePath;
            // CheckedChanged fires on both buttons, once for the one losing its check and once for
            // the one gaining it; ChangeExtension turns "pts.csv" or "pts" into "pts.shp".
            if (path.Length > 0 && !path.EndsWith(StorageExtension, StringComparison.OrdinalIgnoreCase))
            {
                storagePathTextBox.Text = Path.ChangeExtension(path, StorageExtension);
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            RectLatLng bounds = LatLngBounds;
            // NaN makes every comparison false, so it must be tested on its own; west 120 with
            // east 110 fails Left >= Right, and an area crossing 180° cannot be entered.
            if (double.IsNaN(bounds.Left) || double.IsNaN(bounds.Top) || double.IsNaN(bounds.Right) || double.IsNaN(bounds.Bottom)
                || bounds.Left >= bounds.Right || bounds.Bottom >= bounds.Top
                || bounds.Left < -180 || bounds.Right > 180 || bounds.Bottom < -90 || bounds.Top > 90)
            {
                PromptUtilX.WarnX(this, "请输入正确的经纬度范围（西 < 东，南 < 北）", 5);
                return;
            }
            if (StoragePath.Length == 0)
            {
                PromptUtilX.WarnX(this, "请选择高程数据的存储位置", 5);
                return;
            }
            // Appends instead of replacing, so "pts.txt" with CSV chosen becomes "pts.txt.csv".
            if (!StoragePath.EndsWith(StorageExtension, StringComparison.OrdinalIgnoreCase))
            {
                storagePathTextBox.Text = StoragePath + StorageExtension;
            }
            // Math.Max turns a SelectedIndex of -1 into 0 (EPSG 4326); the index reads EPSG_CODES,
            // so it must stay in the same order as the combo items.
            dstPrj = ProjectionUtil.GetWKTFromEpsgCode(EPSG_CODES[Math.Max(0, projectionComboBox.SelectedIndex)]);
            if (string.IsNullOrEmpty(dstPrj))
            {
                PromptUtilX.WarnX(this, "无法读取所选坐标系", 5);
                return;
            }
            // Reached only after the bounds, the path and the WKT all pass, so callers that read
            // the properties after OK get checked values.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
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

        /// <summary>
        /// Two ranges here are used elsewhere: intervalInput's 1..10000 bounds the DefaultInterval
        /// clamp, and the order of the combo items must match EPSG_CODES.
        /// </summary>
        private void InitializeComponent()
        {
            this.boundsLabel = new DevComponents.DotNetBar.LabelX();
            this.westLabel = new DevComponents.DotNetBar.LabelX();
            this.westTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.eastLabel = new DevComponents.DotNetBar.LabelX();
            this.eastTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.northLabel = new DevComponents.DotNetBar.LabelX();
            this.northTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.southLabel = new DevComponents.DotNetBar.LabelX();
            this.southTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.intervalLabel = new DevComponents.DotNetBar.LabelX();
            this.intervalInput = new System.Windows.Forms.NumericUpDown();
            this.projectionLabel = new DevComponents.DotNetBar.LabelX();
            this.projectionComboBox = new System.Windows.Forms.ComboBox();
            this.storageLabel = new DevComponents.DotNetBar.LabelX();
            this.csvRadioButton = new System.Windows.Forms.RadioButton();
            this.shpRadioButton = new System.Windows.Forms.RadioButton();
            this.storagePathTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.browseButton = new DevComponents.DotNetBar.ButtonX();
            this.okButton = new DevComponents.DotNetBar.ButtonX();
            this.cancelButton = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.intervalInput)).BeginInit();
            this.SuspendLayout();
            // 
            // boundsLabel
            // 
            this.boundsLabel.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Bold);
            this.boundsLabel.Location = new System.Drawing.Point(16, 12);
            this.boundsLabel.Name = "boundsLabel";
            this.boundsLabel.Size = new System.Drawing.Size(200, 22);
            this.boundsLabel.Text = "下载范围（经纬度）";
            // 
            // westLabel
            // 
            this.westLabel.Location = new System.Drawing.Point(16, 42);
            this.westLabel.Name = "westLabel";
            this.westLabel.Size = new System.Drawing.Size(40, 21);
            this.westLabel.Text = "西";
            // 
            // westTextBox
            // 
            this.westTextBox.Location = new System.Drawing.Point(60, 42);
            this.westTextBox.Name = "westTextBox";
            this.westTextBox.Size = new System.Drawing.Size(120, 21);
            this.westTextBox.TabIndex = 0;
            // 
            // eastLabel
            // 
            this.eastLabel.Location = new System.Drawing.Point(200, 42);
            this.eastLabel.Name = "eastLabel";
            this.eastLabel.Size = new System.Drawing.Size(40, 21);
            this.eastLabel.Text = "东";
            // 
            // eastTextBox
            // 
            this.eastTextBox.Location = new System.Drawing.Point(244, 42);
            this.eastTextBox.Name = "eastTextBox";
            this.eastTextBox.Size = new System.Drawing.Size(120, 21);
            this.eastTextBox.TabIndex = 1;
            // 
            // northLabel
            // 
            this.northLabel.Location = new System.Drawing.Point(16, 70);
            this.northLabel.Name = "northLabel";
            this.northLabel.Size = new System.Drawing.Size(40, 21);
            this.northLabel.Text = "北";
            // 
            // northTextBox
            // 
            this.northTextBox.Location = new System.Drawing.Point(60, 70);
            this.northTextBox.Name = "northTextBox";
            this.northTextBox.Size = new System.Drawing.Size(120, 21);
            this.northTextBox.TabIndex = 2;
            // 
            // southLabel
            // 
            this.southLabel.Location = new System.Drawing.Point(200, 70);
            this.southLabel.Name = "southLabel";
            this.southLabel.Size = new System.Drawing.Size(40, 21);
            this.southLabel.Text = "南";
            // 
            // southTextBox
            // 
            this.southTextBox.Location = new System.Drawing.Point(244, 70);
            this.southTextBox.Name = "southTextBox";
            this.southTextBox.Size = new System.Drawing.Size(120, 21);
            this.southTextBox.TabIndex = 3;
            // 
            // intervalLabel
            // 
            this.intervalLabel.Location = new System.Drawing.Point(16, 106);
            this.intervalLabel.Name = "intervalLabel";
            this.intervalLabel.Size = new System.Drawing.Size(100, 21);
            this.intervalLabel.Text = "采样间隔（米）";
            // 
            // intervalInput
            // 
            this.intervalInput.Location = new System.Drawing.Point(120, 106);
            this.intervalInput.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.intervalInput.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.intervalInput.Name = "intervalInput";
            this.intervalInput.Size = new System.Drawing.Size(100, 21);
            this.intervalInput.TabIndex = 4;
            this.intervalInput.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // projectionLabel
            // 
            this.projectionLabel.Location = new System.Drawing.Point(16, 136);
            this.projectionLabel.Name = "projectionLabel";
            this.projectionLabel.Size = new System.Drawing.Size(100, 21);
            this.projectionLabel.Text = "输出坐标系";
            // 
            // projectionComboBox
            // 
            this.projectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.projectionComboBox.Items.AddRange(new object[] {
            "WGS84 经纬度 (EPSG:4326)",
            "Web墨卡托 (EPSG:3857)",
            "CGCS2000 经纬度 (EPSG:4490)"});
            this.projectionComboBox.Location = new System.Drawing.Point(120, 136);
            this.projectionComboBox.Name = "projectionComboBox";
            this.projectionComboBox.Size = new System.Drawing.Size(244, 21);
            this.projectionComboBox.TabIndex = 5;
            // 
            // storageLabel
            // 
            this.storageLabel.Location = new System.Drawing.Point(16, 166);
            this.storageLabel.Name = "storageLabel";
            this.storageLabel.Size = new System.Drawing.Size(100, 21);
            this.storageLabel.Text = "存储格式";
            // 
            // csvRadioButton
            // 
            this.csvRadioButton.Checked = true;
            this.csvRadioButton.Location = new System.Drawing.Point(120, 166);
            this.csvRadioButton.Name = "csvRadioButton";
            this.csvRadioButton.Size = new System.Drawing.Size(90, 21);
            this.csvRadioButton.TabIndex = 6;
            this.csvRadioButton.TabStop = true;
            this.csvRadioButton.Text = "CSV (.csv)";
            this.csvRadioButton.CheckedChanged += new System.EventHandler(this.storageType_CheckedChanged);
            // 
            // shpRadioButton
            // 
            this.shpRadioButton.Location = new System.Drawing.Point(220, 166);
            this.shpRadioButton.Name = "shpRadioButton";
            this.shpRadioButton.Size = new System.Drawing.Size(140, 21);
            this.shpRadioButton.TabIndex = 7;
            this.shpRadioButton.Text = "Shapefile (.shp)";
            this.shpRadioButton.CheckedChanged += new System.EventHandler(this.storageType_CheckedChanged);
            // 
            // storagePathTextBox
            // 
            this.storagePathTextBox.Location = new System.Drawing.Point(16, 196);
            this.storagePathTextBox.Name = "storagePathTextBox";
            this.storagePathTextBox.Size = new System.Drawing.Size(280, 21);
            this.storagePathTextBox.TabIndex = 8;
            this.storagePathTextBox.WatermarkText = "存储位置";
            // 
            // browseButton
            // 
            this.browseButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.browseButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.browseButton.Location = new System.Drawing.Point(302, 195);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(62, 25);
            this.browseButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.browseButton.TabIndex = 9;
            this.browseButton.Text = "浏览";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // okButton
            // 
            this.okButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.okButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.okButton.Location = new System.Drawing.Point(200, 236);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 25);
            this.okButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.okButton.TabIndex = 10;
            this.okButton.Text = "下载";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.cancelButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.cancelButton.Location = new System.Drawing.Point(289, 236);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 25);
            this.cancelButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.cancelButton.TabIndex = 11;
            this.cancelButton.Text = "取消";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // InputDownloadParameterForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(384, 274);
            this.Controls.Add(this.boundsLabel);
            this.Controls.Add(this.westLabel);
            this.Controls.Add(this.westTextBox);
            this.Controls.Add(this.eastLabel);
            this.Controls.Add(this.eastTextBox);
            this.Controls.Add(this.northLabel);
            this.Controls.Add(this.northTextBox);
            this.Controls.Add(this.southLabel);
            this.Controls.Add(this.southTextBox);
            this.Controls.Add(this.intervalLabel);
            this.Controls.Add(this.intervalInput);
            this.Controls.Add(this.projectionLabel);
            this.Controls.Add(this.projectionComboBox);
            this.Controls.Add(this.storageLabel);
            this.Controls.Add(this.csvRadioButton);
            this.Controls.Add(this.shpRadioButton);
            this.Controls.Add(this.storagePathTextBox);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputDownloadParameterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "高程下载参数";
            ((System.ComponentModel.ISupportInitialize)(this.intervalInput)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
