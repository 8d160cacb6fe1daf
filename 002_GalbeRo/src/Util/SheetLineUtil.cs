namespace GalbeRo.Util
{
	using System;

	using System.Collections.Generic;

	/// <summary>
	/// 图幅分幅查询
	/// </summary>
	public class SheetLineUtil
	{
		/// <summary>
		/// 按范围查询列表
		/// </summary>
		/// <param name="scale"></param>
		/// <param name="rect"></param>
		/// <returns></returns>
		public static List<SheetLineTile> GetChinaSheetLineTilesByBounds(int scale, RectLatLng rect)
		{
			var sheetLineTiles = new List<SheetLineTile>();
			return sheetLineTiles;
		}

		/// <summary>
		/// 按范围查询列表
		/// </summary>
		/// <param name="scale"></param>
		/// <param name="minX"></param>
		/// <param name="minY"></param>
		/// <param name="maxX"></param>
		/// <param name="maxY"></param>
		/// <returns></returns>
		public static List<SheetLineTile> GetChinaSheetLineTilesByBounds(int scale, double minX, double minY, double maxX, double maxY)
		{
			var sheetLineTiles = new List<SheetLineTile>();
			return sheetLineTiles;
		}


		/// <summary>
		/// 按多边形查询列表
		/// </summary>
		/// <param name="scale"></param>
		/// <param name="polygon"></param>
		/// <returns></returns>
		public static List<SheetLineTile> GetChinaSheetLineTilesByPolygon(int scale, MapRoute polygon)
		{
			var sheetLineTiles = new List<SheetLineTile>();
			return sheetLineTiles;
		}
		
		/// <summary>
		/// Static, so the cache is shared by every caller; Dictionary is not safe for concurrent
		/// writes.
		/// </summary>
		private static Dictionary<string, List<SheetLineTile>> sheetLineCache = new Dictionary<string, List<SheetLineTile>>();
		
		/// <summary>
		/// 按比例尺取级别范围
		/// </summary>
		/// <param name="scale"></param>
		/// <param name="minZoom"></param>
		/// <param name="maxZoom"></param>
		private static void GetZoomRange(int scale, ref double minZoom, ref double maxZoom)
		{
			// Thresholds are upper bounds checked in rising order, so 25000 falls in the first
			// band and 25001 in the second. Each band's maxZoom is the next band's minZoom.
			if (scale <= 25000)
			{
				minZoom = 8;
				maxZoom = 11;
				return;
			}
			if (scale <= 100000)
			{
				minZoom = 11;
				maxZoom = 15;
				return;
			}
			if (scale <= 250000)
			{
				minZoom = 15;
				maxZoom = 23;
				return;
			}
			if (scale <= 500000)
			{
				minZoom = 23;
				maxZoom = 30;
				return;
			}
			// The lower test is already implied by the earlier return, so any scale above 500000
			// up to 1000000 ends here.
			if (scale > 500000 && scale <= 1000000)
			{
				minZoom = 30;
				maxZoom = 37;
				return;
			}
			// A scale of zero or a negative value is caught by the first band, so every int sets
			// both outputs.
			if (scale > 1000000)
			{
				minZoom = 37;
				maxZoom = 39;
			}
		}
		
		/// <summary>
		/// 计算矩形
		/// </summary>
		/// <param name="scale"></param>
		/// <param name="lat"></param>
		/// <param name="lng"></param>
		/// <param name="sheetLineTile"></param>
		private static void CalcSheetRect(int scale, double lat, double lng, ref SheetLineTile sheetLineTile)
		{
			if (scale <= 25000)
			{
				// Latitude is floored to a 0.25 degree cell and one cell is added, so
				// RightBottom.Lat is the cell's upper edge; lat 30.1 gives 30.25 and TopLeft.Lat
				// 30.5. Longitude is floored to 0.375 degrees, so lng 116.2 gives 116.0 and
				// TopLeft.Lng 116.375.
				double num = Math.Floor(lat / 0.25) * 0.25 + 0.25;
				double num2 = Math.Floor(lng / 0.375) * 0.375;
				sheetLineTile.RightBottom = new PointLatLng(num, num2);
				sheetLineTile.TopLeft = new PointLatLng(num + 0.25, num2 + 0.375);
				// Code parts receive 1000000 - scale, so a scale of 25000 passes 975000.
				sheetLineTile.Name = SheetLineUtil.GetScaleCode(scale) + "-" + SheetLineUtil.GetSheetCodeAD((double)(1000000 - scale), sheetLineTile.RightBottom.Lat) + "-" + SheetLineUtil.GetSheetCode1To12((double)(1000000 - scale), sheetLineTile.RightBottom.Lng);
				return;
			}
			if (scale <= 100000)
			{
				double num3 = Math.Floor(lat / 0.25) * 0.25 + 0.25;
				// Same as the band above with 0.5 degree columns: lng 116.7 gives 116.5 to 117.0.
				double num4 = Math.Floor(lng / 0.5) * 0.5;
				sheetLineTile.RightBottom = new PointLatLng(num3, num4);
				sheetLineTile.TopLeft = new PointLatLng(num3 + 0.25, num4 + 0.5);
				sheetLineTile.Name = SheetLineUtil.GetScaleCode(scale) + "-" + SheetLineUtil.GetSheetCodeAD((double)(1000000 - scale), sheetLineTile.RightBottom.Lat) + "-" + SheetLineUtil.GetSheetCode1To12((double)(1000000 - scale), sheetLineTile.RightBottom.Lng);
				return;
			}
			if (scale <= 250000)
			{
				// The cell height is 0.70710678118655 degrees, so lat 30.1 floors to 42 * 0.7071 =
				// 29.6985 and the cell's upper edge is 30.4056.
				double num5 = Math.Floor(lat / 0.70710678118655) * 0.70710678118655 + 0.70710678118655;
				double num6 = Math.Floor(lng / 1.0) * 1.0;
				sheetLineTile.RightBottom = new PointLatLng(num5, num6);
				sheetLineTile.TopLeft = new PointLatLng(num5 + 0.70710678118655, num6 + 1.0);
				sheetLineTile.Name = SheetLineUtil.GetScaleCode(scale) + "-" + SheetLineUtil.GetSheetCode1To16((double)(1000000 - scale), sheetLineTile.RightBottom.Lat) + "-" + SheetLineUtil.GetSheetCode1To8For250K((double)(1000000 - scale), sheetLineTile.RightBottom.Lng);
				return;
			}
			if (scale <= 500000)
			{
				// The 500000 band doubles both sides: 1.4142135623731 degrees of latitude by 2
				// degrees of longitude.
				double num7 = Math.Floor(lat / 1.4142135623731) * 1.4142135623731 + 1.4142135623731;
				double num8 = Math.Floor(lng / 2.0) * 2.0;
				sheetLineTile.RightBottom = new PointLatLng(num7, num8);
				sheetLineTile.TopLeft = new PointLatLng(num7 + 1.4142135623731, num8 + 2.0);
				sheetLineTile.Name = SheetLineUtil.GetScaleCode(scale) + "-" + SheetLineUtil.GetSheetCodeAH((double)(1000000 - scale), sheetLineTile.RightBottom.Lat) + "-" + SheetLineUtil.GetSheetCode1To8For500K((double)(1000000 - scale), sheetLineTile.RightBottom.Lng);
				return;
			}
			if (scale > 500000 && scale <= 1000000)
			{
				// 4 by 6 degree cells: lat 30.1 gives 32 to 36 and lng 116.2 gives 114 to 120.
				double num9 = Math.Floor(lat / 4.0) * 4.0 + 4.0;
				double num10 = Math.Floor(lng / 6.0) * 6.0;
				sheetLineTile.RightBottom = new PointLatLng(num9, num10);
				sheetLineTile.TopLeft = new PointLatLng(num9 + 4.0, num10 + 6.0);
				// Only 1000000 reaches this branch with the test true, so it passes 1.0; every
				// other scale in the band passes 0.
				sheetLineTile.Name = SheetLineUtil.GetScaleCode(scale) + "-" + SheetLineUtil.GetSheetCodeAD((scale == 500000 || scale == 1000000) ? 1.0 : default(double), sheetLineTile.RightBottom.Lat) + "-" + SheetLineUtil.GetSheetCode1Or2((scale == 500000 || scale == 1000000) ? 1.0 : default(double), sheetLineTile.RightBottom.Lng);
				return;
			}
			if (scale > 1000000)
			{
				double num11 = Math.Floor(lat / 4.0) * 4.0 + 4.0;
				double num12 = Math.Floor(lng / 6.0) * 6.0;
				sheetLineTile.RightBottom = new PointLatLng(num11, num12);
				sheetLineTile.TopLeft = new PointLatLng(num11 + 4.0, num12 + 6.0);
				// Above 1000000 the scale itself is passed to the code parts instead of 1000000 -
				// scale.
				sheetLineTile.Name = SheetLineUtil.GetScaleCode(scale) + "-" + SheetLineUtil.GetSheetCodeAD((double)scale, sheetLineTile.RightBottom.Lat) + "-" + SheetLineUtil.GetSheetCode1To12((double)scale, sheetLineTile.RightBottom.Lng);
			}
		}

		/// <summary>
		/// 按份数计算子区间
		/// </summary>
		/// <param name="begin"></param>
		/// <param name="end"></param>
		/// <param name="max"></param>
		/// <param name="count"></param>
		/// <param name="index"></param>
		/// <param name="unused"></param>
		private static void SplitRange(ref double begin, ref double end, double max, double count, double index, double unused)
		{
			// end is read as the range start before it is overwritten, so begin must be set first.
			// For a start of 0, max 10, count 4, index 1: begin 2.5, end 5.0. The last parameter
			// is not used.
			begin = end + (max - end) / count * index;
			end = end + (max - end) / count * (index + 1.0);
		}
		
		/// <summary>
		/// 计算比例尺数字标识
		/// </summary>
		/// <param name="scale"></param>
		/// <returns></returns>
		private static string GetScaleCode(int scale)
		{
			return null;
		}
		
		/// <summary>
		/// 计算图幅编码 A-D
		/// </summary>
		/// <param name="scale"></param>
		/// <param name="coord"></param>
		/// <returns></returns>
		private static string GetSheetCodeAD(double scale, double coord)
		{
			return null;
		}
		
		/// <summary>
		/// 计算图幅编码 1-16
		/// </summary>
		/// <param name="scale"></param>
		/// <param name="coord"></param>
		/// <returns></returns>
		private static string GetSheetCode1To16(double scale, double coord)
		{
			return null;
		}
		
		/// <summary>
		/// 计算图幅编码 A-H
		/// </summary>
		/// <param name="scale"></param>
		/// <param name="coord"></param>
		/// <returns></returns>
		private static string GetSheetCodeAH(double scale, double coord)
		{
			return null;
		}


		
		/// <summary>
		/// 计算图幅编码 1-12
		/// </summary>
		/// <param name="scale"></param>
		/// <param name="coord"></param>
		/// <returns></returns>
		private static string GetSheetCode1To12(double scale, double coord)
		{
			return null;
		}

		/// <summary>
		/// 计算图幅编码 1-8
		/// </summary>
		/// <param name="scale"></param>
		/// <param name="coord"></param>
		/// <returns></returns>
		private static string GetSheetCode1To8For250K(double scale, double coord)
		{
			return null;
		}
		
		/// <summary>
		/// 计算图幅编码 1-8
		/// </summary>
		/// <param name="scale"></param>
		/// <param name="coord"></param>
		/// <returns></returns>
		private static string GetSheetCode1To8For500K(double scale, double coord)
		{
			return null;
		}

		/// <summary>
		/// 计算图幅编码 1/2
		/// </summary>
		/// <param name="scale"></param>
		/// <param name="coord"></param>
		/// <returns></returns>
		private static string GetSheetCode1Or2(double scale, double coord)
		{
			return null;
		}
	}
}
