/*
 * Converts one coordinate between the WGS84 and GCJ-02 systems in a small balloon window, and lets
 * the user move positions between that window and its owner map form. The left pair of text boxes
 * holds the input longitude and latitude, and the right pair holds the result. The conversion
 * button reads the left pair and writes the right pair through the shared RectifyTool instance.
 * The copy button fills the left pair from the owner's current map position, and each locate
 * button sends its pair back to the owner to be marked. Degrees-minutes-seconds text is recognised
 * by a '°' in the longitude box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using GalbeRo;
using GalbeRo.Business.Util;
using GalbeRo.Core;
using GalbeRo.UI.Forms;
using GalbeRo.Util;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace GalbeRo.UI.MetroForms.Forms
{
    public class RectifyLatlngBalloon : Balloon
    {
        /// <summary>
        /// G2WCheckBox is the radio box captioned GCJ2-&gt;WGS84 on the right, which starts
        /// unchecked; W2GCheckBox is captioned WGS84-&gt;GCJ2 and starts checked, so a fresh window
        /// converts WGS84 to GCJ-02.
        /// </summary>
        private CheckBoxX G2WCheckBox;
        private CheckBoxX W2GCheckBox;
        private ButtonX buttonX1;
        /// <summary>
        /// InitializeComponent never assigns a container, so this stays null unless set elsewhere,
        /// and the null check in Dispose is what lets disposal pass straight to the base class.
        /// </summary>
        private IContainer components = null;
        private ButtonX copyLatlngButton;
        private LabelX labelX1;
        private LabelX labelX2;
        private LabelX labelX3;
        private LabelX labelX4;
        private TextBoxX latTextBox1;
        private TextBoxX latTextBox2;
        private TextBoxX lngTextBox1;
        private TextBoxX lngTextBox2;
        private ButtonX locationButton1;
        private ButtonX locationButton2;
        private ButtonX transButton;
        /// <summary>
        /// This is shared by every instance and is set once in the static constructor.
        /// </summary>
        private static readonly RectifyTool rectifyTool;

        /// <summary>
        /// The container is disposed only on an explicit Dispose (disposing true); on the finalizer
        /// path only the base class runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void RectifyLatlngBalloon_Activated(object sender, EventArgs e)
        {
            // The window is shown fully opaque while focused and turns partly transparent when
            // another window is active.
            base.Opacity = 1.0;
        }

        private void RectifyLatlngBalloon_Deactivate(object sender, EventArgs e)
        {
            // 0.75 keeps the balloon visible over the map while the user works in the owner
            // window.
            base.Opacity = 0.75;
        }

        /// <summary>
        /// Converts the left pair into the right pair, always using the first element of a
        /// one-point list in each direction.
        /// </summary>
        private void transButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The result boxes are cleared first, so a failed parse or a null result leaves
                // them empty rather than showing an old answer.
                this.lngTextBox2.Text = "";
                this.latTextBox2.Text = "";
                // The two radio-style boxes are exclusive, so an unchecked G2WCheckBox means WGS84
                // to GCJ-02. Note that the designer gives each of these fields the Name of the
                // other one.
                if (this.G2WCheckBox.Checked)
                {
                    // A blank or non-numeric box throws here, and so does degrees-minutes-seconds
                    // text such as copyLatlngButton_Click may write; the catch block then shows
                    // the message and the result boxes stay empty.
                    double lng = double.Parse(this.lngTextBox1.Text, CultureInfo.InvariantCulture);
                    double lat = double.Parse(this.latTextBox1.Text, CultureInfo.InvariantCulture);
                    // PointLatLng takes latitude first, and the list holds a single point. The
                    // results are read back from index 0.
                    List<PointLatLng> list = new List<PointLatLng> {
                        new PointLatLng(lat, lng)
                    } as List<PointLatLng>;
                    // The two zero arguments are passed through to GCJ02ListToWGS84 unchanged.
                    List<PointLatLng> list2 = rectifyTool.GCJ02ListToWGS84(list, 0.0, 0.0);
                    if (list2 != null)
                    {
                        this.lngTextBox2.Text = list2[0].Lng.ToString(CultureInfo.InvariantCulture);
                        this.latTextBox2.Text = list2[0].Lat.ToString(CultureInfo.InvariantCulture);
                    }
                }
                else
                {
                    double num6 = double.Parse(this.lngTextBox1.Text, CultureInfo.InvariantCulture);
                    double num7 = double.Parse(this.latTextBox1.Text, CultureInfo.InvariantCulture);
                    List<PointLatLng> list4 = new List<PointLatLng> {
                        new PointLatLng(num7, num6)
                    } as List<PointLatLng>;
                    // Unlike the GCJ-02 direction, this call takes only the point list.
                    List<PointLatLng> list5 = rectifyTool.WGS84ListToGCJ02(list4);
                    if (list5 != null)
                    {
                        this.lngTextBox2.Text = list5[0].Lng.ToString(CultureInfo.InvariantCulture);
                        this.latTextBox2.Text = list5[0].Lat.ToString(CultureInfo.InvariantCulture);
                    }
                }
            }
            catch (Exception exception)
            {
                // Any parse or conversion error is shown as a toast on the owner window and is not
                // rethrown.
                PromptUtilX.ErrorX(base.Owner, exception.Message, 7, eToastPosition.MiddleCenter);
            }
        }

        /// <summary>
        /// Fills the left pair from the owner's current map position, keeping whichever text format
        /// the longitude box already holds.
        /// </summary>
        private void copyLatlngButton_Click(object sender, EventArgs e)
        {
            try
            {
                // With no owner, the default PointLatLng is written into the boxes instead of a
                // map position.
                PointLatLng currentLatlng = default(PointLatLng);
                if (base.Owner != null)
                {
                    // If the owner is not a frmMain, the cast yields null and the call throws,
                    // which the catch block turns into a toast.
                    currentLatlng = (base.Owner as frmMain).GetCurrentLatlng();
                }
                // A '°' in the longitude box means the user is working in degrees-minutes-seconds.
                // The map position is then written back in that form, so the input format is kept.
                if (this.lngTextBox1.Text.Contains("°"))
                {
                    this.lngTextBox1.Text = this.TransLatLngToDMS(currentLatlng.Lng).ToString(CultureInfo.InvariantCulture);
                    this.latTextBox1.Text = this.TransLatLngToDMS(currentLatlng.Lat).ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    this.lngTextBox1.Text = currentLatlng.Lng.ToString(CultureInfo.InvariantCulture);
                    this.latTextBox1.Text = currentLatlng.Lat.ToString(CultureInfo.InvariantCulture);
                }
            }
            catch (Exception exception)
            {
                PromptUtilX.ErrorX(base.Owner, exception.Message, 7, eToastPosition.MiddleCenter);
            }
        }

        /// <summary>
        /// Sends the left (input) pair to the owner with the tag "RIGHT"; the right pair uses
        /// "LEFT".
        /// </summary>
        private void locationButton1_Click(object sender, EventArgs e)
        {
            try
            {
                PointLatLng position = this.GetPositionByCustom1();
                if (base.Owner != null)
                {
                    (base.Owner as frmMain).LocationAndMarkByLatlng(position, "RIGHT");
                }
            }
            catch (Exception exception)
            {
                PromptUtilX.ErrorX(base.Owner, exception.Message, 7, eToastPosition.MiddleCenter);
            }
        }

        /// <summary>
        /// Parsing errors from the right pair, such as blank boxes before any conversion, surface
        /// as a toast and nothing is sent.
        /// </summary>
        private void locationButton2_Click(object sender, EventArgs e)
        {
            try
            {
                PointLatLng position = this.GetPositionByCustom2();
                if (base.Owner != null)
                {
                    (base.Owner as frmMain).LocationAndMarkByLatlng(position, "LEFT");
                }
            }
            catch (Exception exception)
            {
                PromptUtilX.ErrorX(base.Owner, exception.Message, 7, eToastPosition.MiddleCenter);
            }
        }

        /// <summary>
        /// Formats a decimal degree as degrees°minutes′seconds″; for example -30.5 becomes
        /// "-30|30|0" in ChangeValue and then "-30°30′0″".
        /// </summary>
        private string TransLatLngToDMS(double value)
        {
            ArrayList arrayList = this.LgetValid(value);
            if ((arrayList != null) && (arrayList.Count == 3))
            {
                return string.Format("{0}°{1}′{2}″", arrayList[0], arrayList[1], arrayList[2]);
            }
            return string.Empty;
        }

        /// <summary>
        /// Splits the pipe-joined text from ChangeValue into an ArrayList of three strings, in
        /// order degrees (with sign), minutes, seconds.
        /// </summary>
        private ArrayList LgetValid(double value)
        {
            ArrayList list = new ArrayList();
            // The string from ChangeValue always has exactly three '|'-separated parts, so indexes
            // 0 to 2 always exist.
            string str = this.ChangeValue(value);
            string[] strArray = str.Split(new char[] { '|' });
            list.Insert(0, strArray[0]);
            list.Insert(1, strArray[1]);
            list.Insert(2, strArray[2]);
            return list;
        }

        /// <summary>
        /// Returns "sign degrees|minutes|seconds" with whole-number parts.
        /// </summary>
        private string ChangeValue(double degree)
        {
            // The sign goes before the degrees, so a southern or western value keeps its
            // hemisphere.
            string sign = string.Empty;
            // Taking the absolute value first keeps the sign when the whole degrees are zero: -0.5
            // gives "-0|30|0", whereas casting -0.5 to int would give 0 and lose the hemisphere.
            if (degree < 0.0)
            {
                sign = "-";
                degree = -degree;
            }
            // The fractional degrees times 60 give minutes, and the fraction of those times 60
            // gives seconds. Each part is truncated, not rounded, so 116.3975 gives 116|23|51
            // (23.85 minutes, 51 seconds).
            double num3 = (degree - ((int)degree)) * 60.0;
            double num4 = (int)num3;
            double num = (num3 - ((int)num3)) * 60.0;
            object[] objArray = new object[] { sign, (int)degree, "|", (int)num4, "|", (int)num };
            return string.Concat(objArray);
        }

        /// <summary>
        /// Builds the point from the left pair. Only the longitude box is checked for '°', so the
        /// latitude box must use the same format or the parse on it fails.
        /// </summary>
        private PointLatLng GetPositionByCustom1()
        {
            // The DMS branch passes the latitude text first and the longitude text second into the
            // PointLatLng constructor. This gives the same (lat, lng) order as the decimal branch
            // below, even though the local names say otherwise.
            if (this.lngTextBox1.Text.Contains("°"))
            {
                double lng = GalbeRo.Util.CoordinateTransformUtil.TransDMSToLatLng(this.latTextBox1.Text);
                double lat = GalbeRo.Util.CoordinateTransformUtil.TransDMSToLatLng(this.lngTextBox1.Text);
                return new PointLatLng(lng, lat);
            }
            // Decimal input is parsed with the invariant culture, so the separator must be '.'
            // whatever the system locale is.
            double num2 = double.Parse(this.lngTextBox1.Text, CultureInfo.InvariantCulture);
            double num3 = double.Parse(this.latTextBox1.Text, CultureInfo.InvariantCulture);
            return new PointLatLng(num3, num2);
        }

        /// <summary>
        /// Same as GetPositionByCustom1 for the right pair; after a conversion these boxes hold
        /// invariant-culture decimal text, so the decimal branch applies.
        /// </summary>
        private PointLatLng GetPositionByCustom2()
        {
            if (this.lngTextBox2.Text.Contains("°"))
            {
                double lng = GalbeRo.Util.CoordinateTransformUtil.TransDMSToLatLng(this.latTextBox2.Text);
                double lat = GalbeRo.Util.CoordinateTransformUtil.TransDMSToLatLng(this.lngTextBox2.Text);
                return new PointLatLng(lng, lat);
            }
            double num2 = double.Parse(this.lngTextBox2.Text, CultureInfo.InvariantCulture);
            double num3 = double.Parse(this.latTextBox2.Text, CultureInfo.InvariantCulture);
            return new PointLatLng(num3, num2);
        }

        /// <summary>
        /// Shows a fixed help message in a modal prompt with only an OK button; nothing in the
        /// window changes.
        /// </summary>
        private void buttonX1_Click(object sender, EventArgs e)
        {
            PromptUtil.Prompt("坐标偏移功能，主要用于地图不同坐标系下滑动定位问题，根据项目需要选择是否使用。", "提示", MessageBoxButtons.OK);
        }

        /// <summary>
        /// Builds the layout in pixels: the input column sits at x 0x2a (42) and the result column
        /// at x 0x111 (273), with the conversion button between them. The client area is 0x1b6 by
        /// 0x89 (438 by 137). The Activated and Deactivate handlers are attached here, so the
        /// opacity switching depends on this method having run.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(RectifyLatlngBalloon));
            this.copyLatlngButton = new ButtonX();
            this.labelX1 = new LabelX();
            this.W2GCheckBox = new CheckBoxX();
            this.lngTextBox1 = new TextBoxX();
            this.locationButton1 = new ButtonX();
            this.labelX2 = new LabelX();
            this.latTextBox2 = new TextBoxX();
            this.lngTextBox2 = new TextBoxX();
            this.locationButton2 = new ButtonX();
            this.labelX3 = new LabelX();
            this.labelX4 = new LabelX();
            this.G2WCheckBox = new CheckBoxX();
            this.latTextBox1 = new TextBoxX();
            this.buttonX1 = new ButtonX();
            this.transButton = new ButtonX();
            base.SuspendLayout();
            this.copyLatlngButton.AccessibleRole = AccessibleRole.PushButton;
            this.copyLatlngButton.ColorTable = eButtonColor.OrangeWithBackground;
            this.copyLatlngButton.Location = new Point(43, 0x69);
            this.copyLatlngButton.Name = "copyLatlngButton";
            this.copyLatlngButton.Size = new Size(0x55, 0x17);
            this.copyLatlngButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.copyLatlngButton.TabIndex = 0;
            this.copyLatlngButton.Text = "复制";
            this.copyLatlngButton.Click += new EventHandler(this.copyLatlngButton_Click);
            this.labelX1.AutoSize = true;
            this.labelX1.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX1.Location = new Point(10, 0x2f);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new Size(0x1f, 0x12);
            this.labelX1.TabIndex = 2;
            this.labelX1.Text = "经度";
            this.W2GCheckBox.AutoSize = true;
            this.W2GCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            this.W2GCheckBox.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.W2GCheckBox.Checked = true;
            this.W2GCheckBox.CheckState = CheckState.Checked;
            this.W2GCheckBox.CheckValue = "Y";
            this.W2GCheckBox.Location = new Point(12, 20);
            this.W2GCheckBox.Name = "G2WCheckBox";
            this.W2GCheckBox.Size = new Size(0x6b, 0x12);
            this.W2GCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            this.W2GCheckBox.TabIndex = 14;
            this.W2GCheckBox.Text = "WGS84->GCJ2";
            this.lngTextBox1.BackColor = Color.White;
            this.lngTextBox1.Border.Class = "TextBoxBorder";
            this.lngTextBox1.Border.CornerType = eCornerType.Square;
            this.lngTextBox1.DisabledBackColor = Color.White;
            this.lngTextBox1.ForeColor = Color.Black;
            this.lngTextBox1.Location = new Point(0x2a, 0x2d);
            this.lngTextBox1.Name = "lngTextBox1";
            this.lngTextBox1.PreventEnterBeep = true;
            this.lngTextBox1.Size = new Size(0x99, 0x15);
            this.lngTextBox1.TabIndex = 1;
            this.locationButton1.AccessibleRole = AccessibleRole.PushButton;
            this.locationButton1.ColorTable = eButtonColor.OrangeWithBackground;
            this.locationButton1.Location = new Point(0x87, 0x69);
            this.locationButton1.Name = "locationButton1";
            this.locationButton1.Size = new Size(0x3b, 0x17);
            this.locationButton1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.locationButton1.TabIndex = 5;
            this.locationButton1.Text = "定位";
            this.locationButton1.Click += new EventHandler(this.locationButton1_Click);
            this.labelX2.AutoSize = true;
            this.labelX2.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX2.Location = new Point(10, 0x4c);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new Size(0x1f, 0x12);
            this.labelX2.TabIndex = 3;
            this.labelX2.Text = "纬度";
            this.latTextBox2.BackColor = Color.White;
            this.latTextBox2.Border.Class = "TextBoxBorder";
            this.latTextBox2.Border.CornerType = eCornerType.Square;
            this.latTextBox2.DisabledBackColor = Color.White;
            this.latTextBox2.ForeColor = Color.Black;
            this.latTextBox2.Location = new Point(0x111, 0x4a);
            this.latTextBox2.Name = "latTextBox2";
            this.latTextBox2.PreventEnterBeep = true;
            this.latTextBox2.Size = new Size(0x99, 0x15);
            this.latTextBox2.TabIndex = 13;
            this.lngTextBox2.BackColor = Color.White;
            this.lngTextBox2.Border.Class = "TextBoxBorder";
            this.lngTextBox2.Border.CornerType = eCornerType.Square;
            this.lngTextBox2.DisabledBackColor = Color.White;
            this.lngTextBox2.ForeColor = Color.Black;
            this.lngTextBox2.Location = new Point(0x111, 0x2d);
            this.lngTextBox2.Name = "lngTextBox2";
            this.lngTextBox2.PreventEnterBeep = true;
            this.lngTextBox2.Size = new Size(0x99, 0x15);
            this.lngTextBox2.TabIndex = 10;
            this.locationButton2.AccessibleRole = AccessibleRole.PushButton;
            this.locationButton2.ColorTable = eButtonColor.OrangeWithBackground;
            this.locationButton2.Location = new Point(0x13f, 0x69);
            this.locationButton2.Name = "locationButton2";
            this.locationButton2.Size = new Size(0x3b, 0x17);
            this.locationButton2.Style = eDotNetBarStyle.StyleManagerControlled;
            this.locationButton2.TabIndex = 6;
            this.locationButton2.Text = "定位";
            this.locationButton2.Click += new EventHandler(this.locationButton2_Click);
            this.labelX3.AutoSize = true;
            this.labelX3.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX3.Location = new Point(0xf1, 0x4c);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new Size(0x1f, 0x12);
            this.labelX3.TabIndex = 12;
            this.labelX3.Text = "纬度";
            this.labelX4.AutoSize = true;
            this.labelX4.BackgroundStyle.CornerType = eCornerType.Square;
            this.labelX4.Location = new Point(0xf1, 0x2f);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new Size(0x1f, 0x12);
            this.labelX4.TabIndex = 11;
            this.labelX4.Text = "经度";
            this.G2WCheckBox.AutoSize = true;
            this.G2WCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
            this.G2WCheckBox.CheckBoxStyle = eCheckBoxStyle.RadioButton;
            this.G2WCheckBox.Location = new Point(0x7d, 20);
            this.G2WCheckBox.Name = "W2GCheckBox";
            this.G2WCheckBox.Size = new Size(0x6b, 0x12);
            this.G2WCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
            this.G2WCheckBox.TabIndex = 15;
            this.G2WCheckBox.Text = "GCJ2->WGS84";
            this.latTextBox1.BackColor = Color.White;
            this.latTextBox1.Border.Class = "TextBoxBorder";
            this.latTextBox1.Border.CornerType = eCornerType.Square;
            this.latTextBox1.DisabledBackColor = Color.White;
            this.latTextBox1.ForeColor = Color.Black;
            this.latTextBox1.Location = new Point(0x2a, 0x4a);
            this.latTextBox1.Name = "latTextBox1";
            this.latTextBox1.PreventEnterBeep = true;
            this.latTextBox1.Size = new Size(0x99, 0x15);
            this.latTextBox1.TabIndex = 4;
            this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
            this.buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
            this.buttonX1.Location = new Point(0x17f, 20);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new Size(0x1f, 0x12);
            this.buttonX1.Style = eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.TabIndex = 0x10;
            this.buttonX1.Text = "帮助";
            this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
            this.transButton.AccessibleRole = AccessibleRole.PushButton;
            this.transButton.ColorTable = eButtonColor.OrangeWithBackground;
            this.transButton.Location = new Point(0xcd, 0x2d);
            this.transButton.Name = "transButton";
            this.transButton.Size = new Size(30, 50);
            this.transButton.Style = eDotNetBarStyle.StyleManagerControlled;
            this.transButton.TabIndex = 7;
            this.transButton.Text = "<<\r\n>>";
            this.transButton.Click += new EventHandler(this.transButton_Click);
            this.BackColor = Color.WhiteSmoke;
            this.BorderColor = Color.LightGray;
            base.ClientSize = new Size(0x1b6, 0x89);
            base.Controls.Add(this.buttonX1);
            base.Controls.Add(this.G2WCheckBox);
            base.Controls.Add(this.W2GCheckBox);
            base.Controls.Add(this.latTextBox2);
            base.Controls.Add(this.lngTextBox2);
            base.Controls.Add(this.labelX3);
            base.Controls.Add(this.labelX4);
            base.Controls.Add(this.latTextBox1);
            base.Controls.Add(this.lngTextBox1);
            base.Controls.Add(this.transButton);
            base.Controls.Add(this.locationButton2);
            base.Controls.Add(this.locationButton1);
            base.Controls.Add(this.labelX2);
            base.Controls.Add(this.labelX1);
            base.Controls.Add(this.copyLatlngButton);
            this.ForeColor = Color.Black;
            base.Icon = (Icon) manager.GetObject("$Icon");
            base.Location = new Point(0, 0);
            base.Name = "RectifyLatlngBalloon";
            this.Activated += new EventHandler(this.RectifyLatlngBalloon_Activated);
            this.Deactivate += new EventHandler(this.RectifyLatlngBalloon_Deactivate);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// RectifyTool.Instance is read once, on first use of this class, and every balloon
        /// instance then shares that object in both conversion directions.
        /// </summary>
        static RectifyLatlngBalloon()
        {
            rectifyTool = RectifyTool.Instance;
        }
    }
}
