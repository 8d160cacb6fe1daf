/*
 * A floating balloon holds a longitude and latitude as text in two boxes and lets the user switch
 * that text between decimal and degree-minute-second form, fill it from the owner's current map
 * position, centre the map there, or look up an address or elevation for the point. Whether the
 * longitude box contains a degree sign decides how both boxes are read and written.
 * GetPositionByCustom turns the two boxes into the PointLatLng used by the locate, address and
 * elevation handlers. Decimal-to-degree text goes through TransLatLngToDMS, LgetValid and
 * ChangeValue in turn. Every button handler catches its exceptions and shows the message as an
 * error toast on the owner.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using GalbeRo.Util;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace GalbeRo.UI.MetroForms.Forms
{
	/// <summary>
	/// A floating panel that converts the map's longitude and latitude between decimal and degree
	/// form, centres the map on them, and looks up the address or elevation.
	/// </summary>
	public class LocationByLatlngBalloon : Balloon
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private DevComponents.DotNetBar.ButtonX copyButton;
		private DevComponents.DotNetBar.ButtonX copyLatlngButton;
		private LabelX labelX1;
		private LabelX labelX2;
		private TextBoxX latTextBox;
		private TextBoxX lngTextBox;
		private DevComponents.DotNetBar.ButtonX locationButton;
		private DevComponents.DotNetBar.ButtonX queryButton;
		private TextBoxX resultTextBox;
		private DevComponents.DotNetBar.ButtonX queryEleButton;
		private DevComponents.DotNetBar.ButtonX transButton;

		/// <summary>
		/// The designer container is disposed only when disposing is true, but the base class is
		/// disposed on both paths.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The balloon is fully opaque while it has focus.
		/// </summary>
		void LocationByLatlngBalloon_Activated(object sender, EventArgs e)
		{
			this.Opacity = 1d;
		}

		/// <summary>
		/// When focus moves away, the balloon turns partly transparent so the map behind stays
		/// visible.
		/// </summary>
		void LocationByLatlngBalloon_Deactivate(object sender, EventArgs e)
		{
			this.Opacity = 0.75d;
		}

		void transButton_Click(object sender, EventArgs e)
		{
			try
			{
				string lng = this.lngTextBox.Text;
				string lat = this.latTextBox.Text;
				// An empty box in either field leaves both unchanged.
				if (string.IsNullOrEmpty(lng) || string.IsNullOrEmpty(lat)) return;

				// The longitude box alone decides the format of both boxes; the latitude text is
				// read as the same form.
				if (lng.Contains("°"))
				{
					this.lngTextBox.Text = CoordinateTransformUtil.TransDMSToLatLng(lng).ToString(CultureInfo.InvariantCulture);
					this.latTextBox.Text = CoordinateTransformUtil.TransDMSToLatLng(lat).ToString(CultureInfo.InvariantCulture);
				}
				else
				{
					// Decimal to degree text truncates, for example 116.391 becomes 116°23'27", so
					// the fractional seconds are lost and are not restored by converting back.
					// Decimal text that does not parse throws a FormatException, which is shown by
					// the catch below.
					this.lngTextBox.Text = this.TransLatLngToDMS(double.Parse(lng, CultureInfo.InvariantCulture)).ToString(CultureInfo.InvariantCulture);
					this.latTextBox.Text = this.TransLatLngToDMS(double.Parse(lat, CultureInfo.InvariantCulture)).ToString(CultureInfo.InvariantCulture);
				}

			}
			catch (Exception ex)
			{
				PromptUtilX.ErrorX(this.Owner, ex.Message, 7, eToastPosition.MiddleCenter);
			}
		}

		void copyButton_Click(object sender, EventArgs e)
		{
			try
			{
				// The copied text is longitude first, then latitude, in whatever form the boxes
				// show.
				Clipboard.SetText(this.lngTextBox.Text + "," + this.latTextBox.Text);
				PromptUtilX.PromptX(this.Owner, "经纬度复制成功", 5, eToastPosition.MiddleCenter);
			}
			catch (Exception ex)
			{
				PromptUtilX.ErrorX(this.Owner, ex.Message, 7, eToastPosition.MiddleCenter);
			}
		}

		void copyLatlngButton_Click(object sender, EventArgs e)
		{
			try
			{
				// With no owner, the default point is what gets written into the boxes.
				PointLatLng point = new PointLatLng();
				if (base.Owner != null)
				{
					// An owner that is not a frmMain makes this cast throw InvalidCastException,
					// which is reported by the catch below.
					point = ((frmMain)base.Owner).GetCurrentLatlng();
				}

				// The new map position is written in whatever form the longitude box currently
				// shows, so the user's chosen format is kept.
				if (this.lngTextBox.Text.Contains("°"))
				{
					this.lngTextBox.Text = this.TransLatLngToDMS(point.Lng).ToString(CultureInfo.InvariantCulture);
					this.latTextBox.Text = this.TransLatLngToDMS(point.Lat).ToString(CultureInfo.InvariantCulture);
				}
				else
				{
					this.lngTextBox.Text = point.Lng.ToString(CultureInfo.InvariantCulture);
					this.latTextBox.Text = point.Lat.ToString(CultureInfo.InvariantCulture);
				}
			}
			catch (Exception ex)
			{
				PromptUtilX.ErrorX(this.Owner, ex.Message, 7, eToastPosition.MiddleCenter);
			}
		}

		void locationButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Decimal text that does not parse throws here, so the map is not moved and the
				// error toast is shown instead.
				PointLatLng point = this.GetPositionByCustom();
				if (base.Owner != null)
				{
					((frmMain)base.Owner).LocationByLatlng(point);
				}
			}
			catch (Exception ex)
			{
				PromptUtilX.ErrorX(this.Owner, ex.Message, 7, eToastPosition.MiddleCenter);
			}
		}

		void queryEleButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Clearing first keeps an earlier address or elevation from staying on screen when
				// this lookup fails or returns null.
				this.resultTextBox.Text = "";

				ElevationResult eleResult = ElevationTool.GoogleMapEleWithoutKey(this.GetPositionByCustom());
				if (eleResult != null)
				{
					// Both values are rounded to two decimals, so an elevation of 43.216 is shown
					// as 43.22.
					this.resultTextBox.Text = string.Format("海拔：{0:0.00}米  分辨率：{1:0.00}米"
						, eleResult.Elevation
						, eleResult.Resolution);
					// The client area is 133 high and the result box starts at y=133, so growing
					// the balloon is what makes the result visible.
					this.Height = 198;
				}
				else
				{
					PromptUtilX.PromptX(this.Owner, "无法获到位置海拔信息", 5, eToastPosition.MiddleCenter);
				}
			}
			catch (Exception ex)
			{
				PromptUtilX.ErrorX(this.Owner, ex.Message, 7, eToastPosition.MiddleCenter);
			}
		}

		void queryButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Cleared for the same reason as in the elevation handler, so an earlier result is
				// not left behind.
				this.resultTextBox.Text = "";

				Placemark result = GeocodingTool.TencentReGeo(this.GetPositionByCustom());
				if (string.IsNullOrEmpty(result.Address))
				{
					PromptUtilX.PromptX(this.Owner, "无法获取定位的地址信息", 5, eToastPosition.MiddleCenter);
				}
				else
				{
					// The balloon grows only when there is an address, so the result box stays
					// hidden on failure.
					this.Height = 198;
					this.resultTextBox.Text = result.Address;
				}
			}
			catch (Exception ex)
			{
				PromptUtilX.ErrorX(this.Owner, ex.Message, 7, eToastPosition.MiddleCenter);
			}
		}

		/// <summary>
		/// 转换经纬度
		/// </summary>
		string TransLatLngToDMS(double value)
		{
			// Empty text comes back from either return path, and the callers write it into the
			// boxes as it is.
			ArrayList tempValue = LgetValid(value);
			if (tempValue == null) return string.Empty;

			// The count is always 3 when ChangeValue's format holds; the empty string covers any
			// other count.
			if (tempValue.Count == 3)
			{
				return String.Format("{0}°{1}'{2}\""
					, tempValue[0], tempValue[1], tempValue[2]);
			}
			return string.Empty;
		}

		/// <summary>
		/// This relies on ChangeValue always returning exactly three '|'-separated parts.
		/// </summary>
		ArrayList LgetValid(double value)
		{
			string result = ChangeValue(value);

			// Only the first three parts are copied. A string with fewer parts would throw
			// IndexOutOfRangeException, which is caught by the calling handler.
			string[] oldArray = result.Split(new Char[] { '|' });
			ArrayList ValueArray = new ArrayList();
			ValueArray.Insert(0, oldArray[0]);
			ValueArray.Insert(1, oldArray[1]);
			ValueArray.Insert(2, oldArray[2]);
			return ValueArray;
		}

		/// <summary>
		/// Minutes and seconds are truncated, not rounded. For example, 116.391 gives 23.46
		/// minutes, so 23, and then 0.46 * 60 = 27.6 seconds, so 27. The result is "116|23|27".
		/// </summary>
		string ChangeValue(double degree)
		{
			string sign = string.Empty;
			// The sign is removed so that truncation works on the magnitude. Without this,
			// -116.391 would give "-116|-23|-27"; with it, the result is "-116|23|27".
			if (degree < 0)
			{
				sign = "-";
				degree = -degree;
			}

			// After the sign is removed, the cast to int truncates toward zero, which acts as a
			// floor on this non-negative value.
			double tempmin = (degree - (int)degree) * 60;

			double tempsecond = (tempmin - (int)tempmin) * 60;

			// The sign stays on the degree part even when that part is zero, so -0.5 gives
			// "-0|30|0".
			return sign + (int)degree + "|" + (int)tempmin + "|" + (int)tempsecond;
		}

		PointLatLng GetPositionByCustom()
		{
			string lng = this.lngTextBox.Text;
			string lat = this.latTextBox.Text;

			// As in the conversion handler, only the longitude text is checked for the degree
			// sign, and both boxes are parsed the same way.
			if (lng.Contains("°"))
			{
				// PointLatLng takes latitude first, so the arguments are in the opposite order to
				// the two boxes.
				return new PointLatLng(CoordinateTransformUtil.TransDMSToLatLng(lat), CoordinateTransformUtil.TransDMSToLatLng(lng));
			}
			else
			{
				// Parsing with the invariant culture makes '.' the decimal separator in any user
				// locale, which matches the text the other handlers write with the same culture.
				double lgn = double.Parse(lng, CultureInfo.InvariantCulture);
				double ltt = double.Parse(lat, CultureInfo.InvariantCulture);
				// Latitude goes first, matching the constructor order above.
				return new PointLatLng(ltt, lgn);
			}
		}

#region 自动生成
		/// <summary>
		/// Creates and places the controls and wires each button's Click event, along with the
		/// form's Activated and Deactivate events, to the handlers above. The 133-high client area
		/// ends exactly where the result box starts.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocationByLatlngBalloon));
			this.copyButton = new DevComponents.DotNetBar.ButtonX();
			this.copyLatlngButton = new DevComponents.DotNetBar.ButtonX();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.latTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.lngTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.locationButton = new DevComponents.DotNetBar.ButtonX();
			this.queryButton = new DevComponents.DotNetBar.ButtonX();
			this.resultTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.queryEleButton = new DevComponents.DotNetBar.ButtonX();
			this.transButton = new DevComponents.DotNetBar.ButtonX();
			this.SuspendLayout();
			// 
			// copyButton
			// 
			this.copyButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.copyButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.copyButton.Location = new System.Drawing.Point(286, 42);
			this.copyButton.Name = "copyButton";
			this.copyButton.Size = new System.Drawing.Size(19, 50);
			this.copyButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			this.copyButton.TabIndex = 6;
			this.copyButton.Text = "→";
			this.copyButton.Click += new System.EventHandler(this.copyButton_Click);
			// 
			// copyLatlngButton
			// 
			this.copyLatlngButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.copyLatlngButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.copyLatlngButton.Location = new System.Drawing.Point(19, 102);
			this.copyLatlngButton.Name = "copyLatlngButton";
			this.copyLatlngButton.Size = new System.Drawing.Size(85, 23);
			this.copyLatlngButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			this.copyLatlngButton.TabIndex = 0;
			this.copyLatlngButton.Text = "复制当前地图位置";
			this.copyLatlngButton.Click += new System.EventHandler(this.copyLatlngButton_Click);
			// 
			// labelX1
			// 
			this.labelX1.AutoSize = true;
			this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX1.Location = new System.Drawing.Point(10, 44);
			this.labelX1.Name = "labelX1";
			this.labelX1.Size = new System.Drawing.Size(31, 18);
			this.labelX1.TabIndex = 2;
			this.labelX1.Text = "经度";
			// 
			// labelX2
			// 
			this.labelX2.AutoSize = true;
			this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.labelX2.Location = new System.Drawing.Point(10, 73);
			this.labelX2.Name = "labelX2";
			this.labelX2.Size = new System.Drawing.Size(31, 18);
			this.labelX2.TabIndex = 3;
			this.labelX2.Text = "纬度";
			// 
			// latTextBox
			// 
			this.latTextBox.BackColor = System.Drawing.Color.White;
			this.latTextBox.Border.Class = "TextBoxBorder";
			this.latTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.latTextBox.DisabledBackColor = System.Drawing.Color.White;
			this.latTextBox.ForeColor = System.Drawing.Color.Black;
			this.latTextBox.Location = new System.Drawing.Point(42, 71);
			this.latTextBox.Name = "latTextBox";
			this.latTextBox.PreventEnterBeep = true;
			this.latTextBox.Size = new System.Drawing.Size(203, 21);
			this.latTextBox.TabIndex = 4;
			// 
			// lngTextBox
			// 
			this.lngTextBox.BackColor = System.Drawing.Color.White;
			this.lngTextBox.Border.Class = "TextBoxBorder";
			this.lngTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lngTextBox.DisabledBackColor = System.Drawing.Color.White;
			this.lngTextBox.ForeColor = System.Drawing.Color.Black;
			this.lngTextBox.Location = new System.Drawing.Point(42, 42);
			this.lngTextBox.Name = "lngTextBox";
			this.lngTextBox.PreventEnterBeep = true;
			this.lngTextBox.Size = new System.Drawing.Size(203, 21);
			this.lngTextBox.TabIndex = 3;
			// 
			// locationButton
			// 
			this.locationButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.locationButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.locationButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.locationButton.Location = new System.Drawing.Point(111, 102);
			this.locationButton.Name = "locationButton";
			this.locationButton.Size = new System.Drawing.Size(59, 23);
			this.locationButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			this.locationButton.TabIndex = 1;
			this.locationButton.Text = "定位";
			this.locationButton.Click += new System.EventHandler(this.locationButton_Click);
			// 
			// queryButton
			// 
			this.queryButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.queryButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.queryButton.Location = new System.Drawing.Point(186, 102);
			this.queryButton.Name = "queryButton";
			this.queryButton.Size = new System.Drawing.Size(59, 23);
			this.queryButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			this.queryButton.TabIndex = 2;
			this.queryButton.Text = "查询地址";
			this.queryButton.Click += new System.EventHandler(this.queryButton_Click);
			// 
			// resultTextBox
			// 
			this.resultTextBox.BackColor = System.Drawing.Color.White;
			this.resultTextBox.Border.Class = "TextBoxBorder";
			this.resultTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.resultTextBox.DisabledBackColor = System.Drawing.Color.White;
			this.resultTextBox.ForeColor = System.Drawing.Color.Black;
			this.resultTextBox.Location = new System.Drawing.Point(19, 133);
			this.resultTextBox.Multiline = true;
			this.resultTextBox.Name = "resultTextBox";
			this.resultTextBox.PreventEnterBeep = true;
			this.resultTextBox.Size = new System.Drawing.Size(216, 58);
			this.resultTextBox.TabIndex = 9;
			// 
			// queryEleButton
			// 
			this.queryEleButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.queryEleButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.queryEleButton.Location = new System.Drawing.Point(251, 102);
			this.queryEleButton.Name = "queryEleButton";
			this.queryEleButton.Size = new System.Drawing.Size(59, 23);
			this.queryEleButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			this.queryEleButton.TabIndex = 10;
			this.queryEleButton.Text = "查询海拔";
			this.queryEleButton.Click += new System.EventHandler(this.queryEleButton_Click);
			// 
			// transButton
			// 
			this.transButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
			this.transButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
			this.transButton.Location = new System.Drawing.Point(259, 42);
			this.transButton.Name = "transButton";
			this.transButton.Size = new System.Drawing.Size(19, 50);
			this.transButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeMobile2014;
			this.transButton.TabIndex = 5;
			this.transButton.Text = "←";
			this.transButton.Click += new System.EventHandler(this.transButton_Click);
			// 
			// LocationByLatlngBalloon
			// 
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(325, 133);
			this.Controls.Add(this.queryEleButton);
			this.Controls.Add(this.latTextBox);
			this.Controls.Add(this.lngTextBox);
			this.Controls.Add(this.resultTextBox);
			this.Controls.Add(this.copyButton);
			this.Controls.Add(this.transButton);
			this.Controls.Add(this.queryButton);
			this.Controls.Add(this.locationButton);
			this.Controls.Add(this.labelX2);
			this.Controls.Add(this.labelX1);
			this.Controls.Add(this.copyLatlngButton);
			this.ForeColor = System.Drawing.Color.Black;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "LocationByLatlngBalloon";
			this.BorderColor = System.Drawing.Color.LightGray;
			this.Activated += new System.EventHandler(this.LocationByLatlngBalloon_Activated);
			this.Deactivate += new System.EventHandler(this.LocationByLatlngBalloon_Deactivate);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
#endregion
	}
}
