/*
 * Converts a batch of typed or pasted longitude/latitude points between the WGS84, GCJ-02 and
 * BD-09 coordinate systems. The two lists are filled from OffsetTypes, so their selected indexes
 * pick the source and target types. On the convert button, ParsePoints reads the input box,
 * RectifyTool.Instance.Rectify does the conversion, and the results are written one point a line,
 * longitude first as in the input. A copy button puts the results on the clipboard, and failures
 * are logged and shown as toasts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GalbeRo.UI.MetroForms.Forms;
using GalbeRo.Util;

namespace GalbeRo.UI.MetroForms.Controls
{
    /// <summary>
    /// 坐标纠偏：把一批经纬度在 WGS84（无偏移）、GCJ-02（国测局偏移）和 BD-09（百度偏移）之间转换。
    /// Coordinates are typed or pasted one point a line, longitude first ("116.39,39.91"; comma,
    /// space or tab between). The main window shows it as a panel and takes it away when its back
    /// button runs RectifyCommands.Cancel.
    /// </summary>
    public partial class RectifyControl : UserControl
    {
        /// <summary>
        /// The coordinate systems offered, in the order of the two lists.
        /// </summary>
        private static readonly OffsetType[] OffsetTypes = { OffsetType.Wgs84, OffsetType.GCJ02, OffsetType.BD09 };

        MetroCommands _Commands;

        public RectifyControl()
        {
            InitializeComponent();

            // Items follow OffsetTypes order, so SelectedIndex maps straight back to an OffsetType
            // in convertButton_Click; the labels come from GetOffsetTypeText.
            foreach (OffsetType type in OffsetTypes)
            {
                inTypeComboBox.Items.Add(GetOffsetTypeText(type));
                outTypeComboBox.Items.Add(GetOffsetTypeText(type));
            }
            // GCJ-02 to WGS84 is the usual correction: most Chinese maps are offset by GCJ-02.
            inTypeComboBox.SelectedIndex = 1;
            outTypeComboBox.SelectedIndex = 0;
        }

        public MetroCommands Commands
        {
            get { return this._Commands; }
            set
            {
                // OnCommandsChanged runs only when the reference changes, so assigning the same
                // commands again does nothing.
                if (value != _Commands)
                {
                    var oldValue = _Commands;
                    _Commands = value;
                    OnCommandsChanged(oldValue, value);
                }
            }
        }

        /// <summary>
        /// Binds the back button to RectifyCommands.Cancel; a null value unbinds it.
        /// </summary>
        protected virtual void OnCommandsChanged(MetroCommands oldValue, MetroCommands newValue)
        {
            if (newValue != null)
            {
                backButton.Command = newValue.RectifyCommands.Cancel;
            }
            else
            {
                backButton.Command = null;
            }
        }

        private static string GetOffsetTypeText(OffsetType type)
        {
            // Only GCJ-02 and BD-09 have their own labels; WGS84 and any other value fall to the
            // default text.
            switch (type)
            {
                case OffsetType.GCJ02:
                    return "GCJ-02（国测局，火星坐标）";
                case OffsetType.BD09:
                    return "BD-09（百度坐标）";
                default:
                    return "WGS84（GPS，无偏移）";
            }
        }

        /// <summary>
        /// Reads one point a line, longitude first. Blank lines are skipped; a line that is not two
        /// numbers is reported with its line number.
        /// </summary>
        internal static List<PointLatLng> ParsePoints(string text, out string error)
        {
            error = null;
            var points = new List<PointLatLng>();
            string[] lines = text.Replace("\r", string.Empty).Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0)
                {
                    continue;
                }
                // Any run of commas (half- or full-width), spaces, tabs or semicolons separates
                // the numbers, so "116.39, 39.91" gives two parts while "116.39 39.91 50" gives
                // three and is rejected. The reported line number counts blank lines too.
                string[] parts = line.Split(new[] { ',', '，', ' ', '\t', ';' }, StringSplitOptions.RemoveEmptyEntries);
                double lng, lat;
                if (parts.Length != 2 ||
                    !double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out lng) ||
                    !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out lat))
                {
                    error = string.Format("第{0}行不是“经度,纬度”：{1}", i + 1, line);
                    return null;
                }
                // PointLatLng takes latitude first, so the two parsed values are swapped here; the
                // output loop writes Lng before Lat to restore the input order.
                points.Add(new PointLatLng(lat, lng));
            }
            return points;
        }

        private void convertButton_Click(object sender, EventArgs e)
        {
            try
            {
                string error;
                List<PointLatLng> points = ParsePoints(inTextBox.Text, out error);
                if (points == null)
                {
                    PromptUtilX.WarnX(this, error, 5, eToastPosition.TopCenter);
                    return;
                }
                if (points.Count == 0)
                {
                    PromptUtilX.WarnX(this, "请输入要纠偏的坐标！", 5, eToastPosition.TopCenter);
                    return;
                }
                // Both lists are drop-down-only and get a choice in the constructor, so these
                // indexes stay in range of OffsetTypes.
                OffsetType inType = OffsetTypes[inTypeComboBox.SelectedIndex];
                OffsetType outType = OffsetTypes[outTypeComboBox.SelectedIndex];
                // Any exception from the conversion goes to the catch below and leaves the output
                // box as it was.
                List<PointLatLng> result = RectifyTool.Instance.Rectify(points, inType, outType);

                var sb = new StringBuilder();
                foreach (PointLatLng p in result)
                {
                    // The output keeps up to eight decimals without trailing zeros and uses '.' as
                    // the decimal point: 116.397128 stays 116.397128 and 39.90 prints as 39.9, so
                    // the results can be pasted back as input.
                    sb.AppendLine(p.Lng.ToString("0.########", CultureInfo.InvariantCulture) + "," +
                        p.Lat.ToString("0.########", CultureInfo.InvariantCulture));
                }
                outTextBox.Text = sb.ToString();
                PromptUtilX.PromptX(this, string.Format("纠偏完成，共{0}个点。", result.Count), 5, eToastPosition.TopCenter);
            }
            catch (Exception ex)
            {
                LogUtil.Error("坐标纠偏异常", ex);
                PromptUtilX.ErrorX(this, "坐标纠偏异常：" + ex.Message, 7, eToastPosition.TopCenter);
            }
        }

        private void copyButton_Click(object sender, EventArgs e)
        {
            // Clipboard.SetText throws on an empty string, so nothing is copied until a conversion
            // has filled the box.
            if (!string.IsNullOrEmpty(outTextBox.Text))
            {
                Clipboard.SetText(outTextBox.Text);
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
        private LabelX inTypeLabel;
        private ComboBoxEx inTypeComboBox;
        private LabelX outTypeLabel;
        private ComboBoxEx outTypeComboBox;
        private TextBoxX inTextBox;
        private TextBoxX outTextBox;
        private ButtonX convertButton;
        private ButtonX copyButton;

        private void InitializeComponent()
        {
            this.backButton = new ButtonX();
            this.inTypeLabel = new LabelX();
            this.inTypeComboBox = new ComboBoxEx();
            this.outTypeLabel = new LabelX();
            this.outTypeComboBox = new ComboBoxEx();
            this.inTextBox = new TextBoxX();
            this.outTextBox = new TextBoxX();
            this.convertButton = new ButtonX();
            this.copyButton = new ButtonX();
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
            // inTypeLabel
            // 
            this.inTypeLabel.BackColor = Color.Transparent;
            this.inTypeLabel.Location = new Point(20, 64);
            this.inTypeLabel.Name = "inTypeLabel";
            this.inTypeLabel.Size = new Size(90, 24);
            this.inTypeLabel.TabIndex = 1;
            this.inTypeLabel.Text = "输入坐标：";
            // 
            // inTypeComboBox
            // 
            this.inTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.inTypeComboBox.Location = new Point(110, 64);
            this.inTypeComboBox.Name = "inTypeComboBox";
            this.inTypeComboBox.Size = new Size(230, 24);
            this.inTypeComboBox.TabIndex = 2;
            // 
            // outTypeLabel
            // 
            this.outTypeLabel.BackColor = Color.Transparent;
            this.outTypeLabel.Location = new Point(420, 64);
            this.outTypeLabel.Name = "outTypeLabel";
            this.outTypeLabel.Size = new Size(90, 24);
            this.outTypeLabel.TabIndex = 3;
            this.outTypeLabel.Text = "输出坐标：";
            // 
            // outTypeComboBox
            // 
            this.outTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.outTypeComboBox.Location = new Point(510, 64);
            this.outTypeComboBox.Name = "outTypeComboBox";
            this.outTypeComboBox.Size = new Size(230, 24);
            this.outTypeComboBox.TabIndex = 4;
            // 
            // inTextBox
            // 
            this.inTextBox.Location = new Point(20, 100);
            this.inTextBox.Multiline = true;
            this.inTextBox.Name = "inTextBox";
            this.inTextBox.ScrollBars = ScrollBars.Both;
            this.inTextBox.Size = new Size(320, 320);
            this.inTextBox.TabIndex = 5;
            this.inTextBox.WatermarkText = "经度,纬度（每行一个点）";
            this.inTextBox.WordWrap = false;
            // 
            // convertButton
            // 
            this.convertButton.ColorTable = eButtonColor.BlueWithBackground;
            this.convertButton.Location = new Point(350, 230);
            this.convertButton.Name = "convertButton";
            this.convertButton.Size = new Size(60, 28);
            this.convertButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.convertButton.TabIndex = 6;
            this.convertButton.Text = "纠偏";
            this.convertButton.Click += new EventHandler(this.convertButton_Click);
            // 
            // outTextBox
            // 
            this.outTextBox.Location = new Point(420, 100);
            this.outTextBox.Multiline = true;
            this.outTextBox.Name = "outTextBox";
            this.outTextBox.ReadOnly = true;
            this.outTextBox.ScrollBars = ScrollBars.Both;
            this.outTextBox.Size = new Size(320, 320);
            this.outTextBox.TabIndex = 7;
            this.outTextBox.WordWrap = false;
            // 
            // copyButton
            // 
            this.copyButton.ColorTable = eButtonColor.BlueWithBackground;
            this.copyButton.Location = new Point(660, 430);
            this.copyButton.Name = "copyButton";
            this.copyButton.Size = new Size(80, 28);
            this.copyButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.copyButton.TabIndex = 8;
            this.copyButton.Text = "复制结果";
            this.copyButton.Click += new EventHandler(this.copyButton_Click);
            // 
            // RectifyControl
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.backButton);
            this.Controls.Add(this.inTypeLabel);
            this.Controls.Add(this.inTypeComboBox);
            this.Controls.Add(this.outTypeLabel);
            this.Controls.Add(this.outTypeComboBox);
            this.Controls.Add(this.inTextBox);
            this.Controls.Add(this.convertButton);
            this.Controls.Add(this.outTextBox);
            this.Controls.Add(this.copyButton);
            this.Name = "RectifyControl";
            this.Size = new Size(800, 480);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
