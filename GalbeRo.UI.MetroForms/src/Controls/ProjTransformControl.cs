/*
 * Converts a batch of typed or pasted points between two coordinate systems given as WKT text,
 * using the GDAL/OSR bindings. Each side has a list of common EPSG systems, whose choice fills
 * that side's WKT box through SetCommonSystem, and a file button, whose ReadWktFile fills the box
 * from disk and clears the list choice. The WKT boxes stay editable, and the conversion reads
 * their text. On the convert button, ParsePoints turns the input box into points, Transform runs
 * them through one CoordinateTransformation, and the results are written back one point a line.
 * Failures are logged and shown as toasts rather than thrown to the caller.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GalbeRo.CommonTypes;
using GalbeRo.UI.MetroForms.Forms;
using GalbeRo.Util;
using OSGeo.OSR;

namespace GalbeRo.UI.MetroForms.Controls
{
    /// <summary>
    /// 投影转换：把一批坐标从一个坐标系转换到另一个坐标系（经由 GDAL/OSR）。
    /// Each coordinate system is given as WKT: picked from the common ones (WGS84, CGCS2000, Web
    /// Mercator, Xian 80, Beijing 54) or read from a .prj/.txt file. Coordinates are typed or pasted
    /// one point a line, x (longitude or easting) first. The main window shows it as a panel and
    /// takes it away when its back button runs ProjCommands.Cancel.
    /// </summary>
    public partial class ProjTransformControl : UserControl
    {
        /// <summary>
        /// The common coordinate systems of the lists: display name and EPSG code.
        /// </summary>
        private static readonly KeyValuePair<string, int>[] CommonSystems =
        {
            new KeyValuePair<string, int>("WGS84 (EPSG:4326)", 4326),
            new KeyValuePair<string, int>("CGCS2000 (EPSG:4490)", 4490),
            new KeyValuePair<string, int>("Web墨卡托 (EPSG:3857)", 3857),
            new KeyValuePair<string, int>("西安80 (EPSG:4610)", 4610),
            new KeyValuePair<string, int>("北京54 (EPSG:4214)", 4214),
        };

        MetroCommands _Commands;

        public ProjTransformControl()
        {
            // Must run first: it creates the lists and wires the SelectedIndexChanged handlers
            // that the next lines rely on.
            InitializeComponent();

            // Items are added in CommonSystems order, so a list's SelectedIndex is also the index
            // into CommonSystems that SetCommonSystem uses.
            foreach (KeyValuePair<string, int> system in CommonSystems)
            {
                srcComboBox.Items.Add(system.Key);
                dstComboBox.Items.Add(system.Key);
            }
            // Setting the index raises SelectedIndexChanged, so both WKT boxes are filled at once:
            // WGS84 (index 0) as source and Web Mercator (index 2) as target.
            srcComboBox.SelectedIndex = 0;
            dstComboBox.SelectedIndex = 2;
        }

        public MetroCommands Commands
        {
            get { return this._Commands; }
            set
            {
                // OnCommandsChanged runs only when the reference changes, so assigning the same
                // commands again does not rebind the button.
                if (value != _Commands)
                {
                    var oldValue = _Commands;
                    _Commands = value;
                    OnCommandsChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// Binds the back button to ProjCommands.Cancel; a null value unbinds it.
        /// </summary>
        protected virtual void OnCommandsChanged(MetroCommands oldValue, MetroCommands newValue)
        {
            if (newValue != null)
            {
                backButton.Command = newValue.ProjCommands.Cancel;
            }
            else
            {
                backButton.Command = null;
            }
        }

        /// <summary>
        /// The WKT of an EPSG coordinate system.
        /// </summary>
        internal static string WktFromEpsg(int code)
        {
            // Starts from an empty spatial reference and fills it from the EPSG code; the using
            // block releases the native object even when the code is rejected.
            using (SpatialReference sr = new SpatialReference(string.Empty))
            {
                // A nonzero return means GDAL could not import the code; it becomes an
                // ArgumentException for the caller to show.
                if (sr.ImportFromEPSG(code) != 0)
                {
                    throw new ArgumentException("未知的坐标系：EPSG:" + code);
                }
                string wkt;
                sr.ExportToWkt(out wkt);
                return wkt;
            }
        }

        /// <summary>
        /// Converts each point (x, y) from the source system to the target system.
        /// </summary>
        internal static List<Point2D> Transform(List<Point2D> points, string srcWkt, string dstWkt)
        {
            // The results keep the input order, one per point, so the output box lines up with the
            // input lines.
            var result = new List<Point2D>();
            // One transformation built from both WKT texts serves every point; the three native
            // objects are disposed when the loop ends or a point throws, and any exception reaches
            // the caller.
            using (SpatialReference src = new SpatialReference(srcWkt))
            using (SpatialReference dst = new SpatialReference(dstWkt))
            using (CoordinateTransformation trans = new CoordinateTransformation(src, dst))
            {
                foreach (Point2D point in points)
                {
                    result.Add(point.Transform(trans));
                }
            }
            return result;
        }

        /// <summary>
        /// Reads one point a line, x first. Blank lines are skipped; a line that is not two numbers
        /// is reported with its line number.
        /// </summary>
        internal static List<Point2D> ParsePoints(string text, out string error)
        {
            error = null;
            var points = new List<Point2D>();
            // Dropping carriage returns lets both Windows and Unix line ends split on the newline
            // alone.
            string[] lines = text.Replace("\r", string.Empty).Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                // Any run of commas (half- or full-width), spaces, tabs or semicolons separates
                // the numbers, so "116.4, 39.9" gives two parts while "1 2 3" gives three and is
                // rejected.
                string[] parts = line.Split(new[] { ',', '，', ' ', '\t', ';' }, StringSplitOptions.RemoveEmptyEntries);
                double x, y;
                // Invariant culture fixes '.' as the decimal point whatever the machine settings
                // are; the first bad line stops parsing, and null tells the caller to show the
                // error instead.
                if (parts.Length != 2 ||
                    !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) ||
                    !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                {
                    error = string.Format("第{0}行不是“X,Y”：{1}", i + 1, line);
                    return null;
                }
                points.Add(new Point2D(x, y));
            }
            return points;
        }

        private void srcComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetCommonSystem(srcComboBox, srcWktTextBox);
        }

        private void dstComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetCommonSystem(dstComboBox, dstWktTextBox);
        }

        private void SetCommonSystem(ComboBox comboBox, TextBox wktTextBox)
        {
            // A negative index comes from ReadWktFile clearing the choice after loading a file;
            // returning here keeps the file's WKT from being overwritten.
            if (comboBox.SelectedIndex < 0)
            {
                return;
            }
            try
            {
                // An EPSG lookup failure leaves the box as it was and shows a toast instead of
                // breaking the list change.
                wktTextBox.Text = WktFromEpsg(CommonSystems[comboBox.SelectedIndex].Value);
            }
            catch (Exception ex)
            {
                LogUtil.Error("读取坐标系异常", ex);
                PromptUtilX.ErrorX(this, "读取坐标系异常：" + ex.Message, 7, eToastPosition.TopCenter);
            }
        }

        private void srcFileButton_Click(object sender, EventArgs e)
        {
            ReadWktFile(srcComboBox, srcWktTextBox);
        }

        private void dstFileButton_Click(object sender, EventArgs e)
        {
            ReadWktFile(dstComboBox, dstWktTextBox);
        }

        /// <summary>
        /// Reads the WKT of a coordinate system from a file (.prj or .txt).
        /// </summary>
        private void ReadWktFile(ComboBox comboBox, TextBox wktTextBox)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "坐标系文件(*.prj;*.txt)|*.prj;*.txt|All files(*.*)|*.*";
                dialog.Title = "选择坐标系文件";
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        wktTextBox.Text = File.ReadAllText(dialog.FileName).Trim();
                        // Clearing the choice raises SelectedIndexChanged, which SetCommonSystem
                        // ignores for index -1, so the file's WKT stays and the list no longer
                        // shows a common system.
                        comboBox.SelectedIndex = -1;
                    }
                    catch (Exception ex)
                    {
                        LogUtil.Error("加载文件异常:" + ex.Message, ex);
                        PromptUtilX.ErrorX(this, "加载文件异常：" + ex.Message, 7, eToastPosition.TopCenter);
                    }
                }
            }
        }

        private void convertButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The checks run in this order: both WKT boxes must hold text, then every input
                // line must parse, then at least one point must exist. Each failure is a warning
                // and leaves the output box untouched.
                if (string.IsNullOrEmpty(srcWktTextBox.Text.Trim()) || string.IsNullOrEmpty(dstWktTextBox.Text.Trim()))
                {
                    PromptUtilX.WarnX(this, "请选择输入和输出坐标系！", 5, eToastPosition.TopCenter);
                    return;
                }
                string error;
                List<Point2D> points = ParsePoints(inTextBox.Text, out error);
                if (points == null)
                {
                    PromptUtilX.WarnX(this, error, 5, eToastPosition.TopCenter);
                    return;
                }
                if (points.Count == 0)
                {
                    PromptUtilX.WarnX(this, "请输入要转换的坐标！", 5, eToastPosition.TopCenter);
                    return;
                }

                // The WKT is trimmed the same way it was checked; text typed by hand goes to GDAL
                // otherwise as is.
                List<Point2D> result = Transform(points, srcWktTextBox.Text.Trim(), dstWktTextBox.Text.Trim());
                var sb = new StringBuilder();
                foreach (Point2D p in result)
                {
                    // The output keeps up to eight decimals with no trailing zeros, uses invariant
                    // culture and puts x before y, so it can be pasted back as input:
                    // 116.391234567 prints as 116.39123457, and 3.50 prints as 3.5.
                    sb.AppendLine(p.X.ToString("0.########", CultureInfo.InvariantCulture) + "," +
                        p.Y.ToString("0.########", CultureInfo.InvariantCulture));
                }
                outTextBox.Text = sb.ToString();
                PromptUtilX.PromptX(this, string.Format("转换完成，共{0}个点。", result.Count), 5, eToastPosition.TopCenter);
            }
            catch (Exception ex)
            {
                LogUtil.Error("投影转换异常", ex);
                PromptUtilX.ErrorX(this, "投影转换异常：" + ex.Message, 7, eToastPosition.TopCenter);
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

        private System.ComponentModel.IContainer components = null;
        private ButtonX backButton;
        private LabelX srcLabel;
        private ComboBoxEx srcComboBox;
        private ButtonX srcFileButton;
        private TextBoxX srcWktTextBox;
        private LabelX dstLabel;
        private ComboBoxEx dstComboBox;
        private ButtonX dstFileButton;
        private TextBoxX dstWktTextBox;
        private TextBoxX inTextBox;
        private ButtonX convertButton;
        private TextBoxX outTextBox;

        private void InitializeComponent()
        {
            this.backButton = new ButtonX();
            this.srcLabel = new LabelX();
            this.srcComboBox = new ComboBoxEx();
            this.srcFileButton = new ButtonX();
            this.srcWktTextBox = new TextBoxX();
            this.dstLabel = new LabelX();
            this.dstComboBox = new ComboBoxEx();
            this.dstFileButton = new ButtonX();
            this.dstWktTextBox = new TextBoxX();
            this.inTextBox = new TextBoxX();
            this.convertButton = new ButtonX();
            this.outTextBox = new TextBoxX();
            this.SuspendLayout();
            // 
            // backButton
            // 
            this.backButton.ColorTable = eButtonColor.OrangeWithBackground;
            this.backButton.Location = new Point(20, 20);
            this.backButton.Name = "backButton";
            this.backButton.Size = new Size(80, 28);
            this.backButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.backButton.TabIndex = 0;
            this.backButton.Text = "返回";
            // 
            // srcLabel
            // 
            this.srcLabel.BackColor = Color.Transparent;
            this.srcLabel.Location = new Point(20, 64);
            this.srcLabel.Name = "srcLabel";
            this.srcLabel.Size = new Size(90, 24);
            this.srcLabel.TabIndex = 1;
            this.srcLabel.Text = "输入坐标系：";
            // 
            // srcComboBox
            // 
            this.srcComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.srcComboBox.Location = new Point(110, 64);
            this.srcComboBox.Name = "srcComboBox";
            this.srcComboBox.Size = new Size(170, 24);
            this.srcComboBox.TabIndex = 2;
            this.srcComboBox.SelectedIndexChanged += new EventHandler(this.srcComboBox_SelectedIndexChanged);
            // 
            // srcFileButton
            // 
            this.srcFileButton.ColorTable = eButtonColor.OrangeWithBackground;
            this.srcFileButton.Location = new Point(286, 64);
            this.srcFileButton.Name = "srcFileButton";
            this.srcFileButton.Size = new Size(54, 24);
            this.srcFileButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.srcFileButton.TabIndex = 3;
            this.srcFileButton.Text = "文件...";
            this.srcFileButton.Click += new EventHandler(this.srcFileButton_Click);
            // 
            // srcWktTextBox
            // 
            this.srcWktTextBox.Location = new Point(20, 94);
            this.srcWktTextBox.Multiline = true;
            this.srcWktTextBox.Name = "srcWktTextBox";
            this.srcWktTextBox.ScrollBars = ScrollBars.Vertical;
            this.srcWktTextBox.Size = new Size(320, 80);
            this.srcWktTextBox.TabIndex = 4;
            // 
            // dstLabel
            // 
            this.dstLabel.BackColor = Color.Transparent;
            this.dstLabel.Location = new Point(420, 64);
            this.dstLabel.Name = "dstLabel";
            this.dstLabel.Size = new Size(90, 24);
            this.dstLabel.TabIndex = 5;
            this.dstLabel.Text = "输出坐标系：";
            // 
            // dstComboBox
            // 
            this.dstComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.dstComboBox.Location = new Point(510, 64);
            this.dstComboBox.Name = "dstComboBox";
            this.dstComboBox.Size = new Size(170, 24);
            this.dstComboBox.TabIndex = 6;
            this.dstComboBox.SelectedIndexChanged += new EventHandler(this.dstComboBox_SelectedIndexChanged);
            // 
            // dstFileButton
            // 
            this.dstFileButton.ColorTable = eButtonColor.OrangeWithBackground;
            this.dstFileButton.Location = new Point(686, 64);
            this.dstFileButton.Name = "dstFileButton";
            this.dstFileButton.Size = new Size(54, 24);
            this.dstFileButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.dstFileButton.TabIndex = 7;
            this.dstFileButton.Text = "文件...";
            this.dstFileButton.Click += new EventHandler(this.dstFileButton_Click);
            // 
            // dstWktTextBox
            // 
            this.dstWktTextBox.Location = new Point(420, 94);
            this.dstWktTextBox.Multiline = true;
            this.dstWktTextBox.Name = "dstWktTextBox";
            this.dstWktTextBox.ScrollBars = ScrollBars.Vertical;
            this.dstWktTextBox.Size = new Size(320, 80);
            this.dstWktTextBox.TabIndex = 8;
            // 
            // inTextBox
            // 
            this.inTextBox.Location = new Point(20, 184);
            this.inTextBox.Multiline = true;
            this.inTextBox.Name = "inTextBox";
            this.inTextBox.ScrollBars = ScrollBars.Both;
            this.inTextBox.Size = new Size(320, 260);
            this.inTextBox.TabIndex = 9;
            this.inTextBox.WatermarkText = "X,Y（每行一个点）";
            this.inTextBox.WordWrap = false;
            // 
            // convertButton
            // 
            this.convertButton.ColorTable = eButtonColor.BlueWithBackground;
            this.convertButton.Location = new Point(350, 300);
            this.convertButton.Name = "convertButton";
            this.convertButton.Size = new Size(60, 28);
            this.convertButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.convertButton.TabIndex = 10;
            this.convertButton.Text = "转换";
            this.convertButton.Click += new EventHandler(this.convertButton_Click);
            // 
            // outTextBox
            // 
            this.outTextBox.Location = new Point(420, 184);
            this.outTextBox.Multiline = true;
            this.outTextBox.Name = "outTextBox";
            this.outTextBox.ReadOnly = true;
            this.outTextBox.ScrollBars = ScrollBars.Both;
            this.outTextBox.Size = new Size(320, 260);
            this.outTextBox.TabIndex = 11;
            this.outTextBox.WordWrap = false;
            // 
            // ProjTransformControl
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.srcLabel);
            this.Controls.Add(this.srcComboBox);
            this.Controls.Add(this.srcFileButton);
            this.Controls.Add(this.srcWktTextBox);
            this.Controls.Add(this.dstLabel);
            this.Controls.Add(this.dstComboBox);
            this.Controls.Add(this.dstFileButton);
            this.Controls.Add(this.dstWktTextBox);
            this.Controls.Add(this.inTextBox);
            this.Controls.Add(this.convertButton);
            this.Controls.Add(this.outTextBox);
            this.Name = "ProjTransformControl";
            this.Size = new Size(800, 480);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
