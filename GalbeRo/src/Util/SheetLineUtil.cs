namespace GalbeRo.Util
{
	using System;

	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;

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
			return GetChinaSheetLineTilesByBounds(scale, rect.Left, rect.Bottom, rect.Right, rect.Top);
		}

		/// <summary>
		/// 按范围查询列表：范围所压盖的中国境内各图幅，由南向北、由西向东
		/// </summary>
		/// <param name="scale">比例尺分母，以万计：100、50、25、10、5、3（1:2.5万）、1</param>
		/// <param name="minX"></param>
		/// <param name="minY"></param>
		/// <param name="maxX"></param>
		/// <param name="maxY"></param>
		/// <returns></returns>
		public static List<SheetLineTile> GetChinaSheetLineTilesByBounds(int scale, double minX, double minY, double maxX, double maxY)
		{
			string key = string.Format(CultureInfo.InvariantCulture, "{0}:{1},{2},{3},{4}", scale, minX, minY, maxX, maxY);
			List<SheetLineTile> sheetLineTiles;
			if (sheetLineCache.TryGetValue(key, out sheetLineTiles))
			{
				return sheetLineTiles;
			}
			sheetLineTiles = new List<SheetLineTile>();
			int count = GetSheetCount(scale);
			double height = 4.0 / count;
			double width = 6.0 / count;
			// China's 1:100万 sheets: rows A to N (0° to 56°N), columns 43 to 53 (72°E to 138°E).
			minY = Math.Max(minY, 0.0);
			maxY = Math.Min(maxY, 56.0);
			minX = Math.Max(minX, 72.0);
			maxX = Math.Min(maxX, 138.0);
			if (minY > maxY || minX > maxX)
			{
				return sheetLineTiles;
			}
			// Rows and columns of sheets from the equator and from 0°; an area that only reaches a
			// sheet line takes no sheet beyond it, a point on one takes the sheet north and east of
			// it, as in CalcSheetRect.
			long firstRow = (long)Math.Floor(minY / height + 1e-9);
			long lastRow = Math.Max(firstRow, (long)Math.Ceiling(maxY / height - 1e-9) - 1);
			long firstColumn = (long)Math.Floor(minX / width + 1e-9);
			long lastColumn = Math.Max(firstColumn, (long)Math.Ceiling(maxX / width - 1e-9) - 1);
			for (long row = firstRow; row <= lastRow; row++)
			{
				for (long column = firstColumn; column <= lastColumn; column++)
				{
					var sheetLineTile = new SheetLineTile();
					CalcSheetRect(scale, (row + 0.5) * height, (column + 0.5) * width, ref sheetLineTile);
					sheetLineTiles.Add(sheetLineTile);
				}
			}
			sheetLineCache[key] = sheetLineTiles;
			return sheetLineTiles;
		}


		/// <summary>
		/// 按多边形查询列表：多边形外包矩形内与多边形相交的图幅
		/// </summary>
		/// <param name="scale"></param>
		/// <param name="polygon"></param>
		/// <returns></returns>
		public static List<SheetLineTile> GetChinaSheetLineTilesByPolygon(int scale, MapRoute polygon)
		{
			RectLatLng bounds = RectLatLng.FromMapRoute(polygon);
			// The rings are closed (first point repeated) as GEOS requires.
			List<PointLatLng> ring = polygon.Points.Concat(polygon.Points.Take(1)).ToList();
			return GetChinaSheetLineTilesByBounds(scale, bounds)
				.Where(sheetLineTile => GeometryUtil.Intersects(sheetLineTile.Points.Concat(sheetLineTile.Points.Take(1)).ToList(), ring)).ToList();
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
		/// 计算点所在图幅的矩形和编号（GB/T 13989 新编号）：1:100万图幅纬差 4°、经差 6°，编号为行号
		/// A-V（自赤道起）和列号 1-60（自 180°W 起），如 J50；更大比例尺的图幅把 1:100万图幅等分为
		/// 若干行、列，编号为 1:100万图幅号、比例尺代码和三位行号（自北向南）、三位列号（自西向东），
		/// 如 J50D001005。落在图廓线上的点属于其北、东的图幅
		/// </summary>
		/// <param name="scale"></param>
		/// <param name="lat"></param>
		/// <param name="lng"></param>
		/// <param name="sheetLineTile"></param>
		private static void CalcSheetRect(int scale, double lat, double lng, ref SheetLineTile sheetLineTile)
		{
			int count = GetSheetCount(scale);
			double south = Math.Floor(lat / 4.0) * 4.0;
			double west = Math.Floor(lng / 6.0) * 6.0;
			// The small addition keeps a point given in degrees, minutes and seconds on a sheet line
			// on that line despite the rounding of 4.0 / count.
			int row = count - (int)Math.Floor((lat - south) / (4.0 / count) + 1e-9);
			int column = (int)Math.Floor((lng - west) / (6.0 / count) + 1e-9) + 1;
			double bottom = 0, top = south;
			SplitRange(ref bottom, ref top, south + 4.0, count, count - row, 0);
			double left = 0, right = west;
			SplitRange(ref left, ref right, west + 6.0, count, column - 1, 0);
			sheetLineTile.TopLeft = new PointLatLng(top, left);
			sheetLineTile.RightBottom = new PointLatLng(bottom, right);
			sheetLineTile.Name = SheetLineUtil.GetSheetCodeAD(scale, south) + SheetLineUtil.GetSheetCode1Or2(scale, west);
			if (count > 1)
			{
				sheetLineTile.Name += SheetLineUtil.GetScaleCode(scale) + row.ToString("000") + column.ToString("000");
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
		/// 比例尺（以万计）：1:100万、1:50万、1:25万、1:10万、1:5万、1:2.5万、1:1万
		/// </summary>
		private static readonly int[] Scales = { 100, 50, 25, 10, 5, 3, 1 };

		/// <summary>
		/// 每个比例尺在一幅 1:100万图幅中的行数（也是列数）
		/// </summary>
		private static readonly int[] SheetCounts = { 1, 2, 4, 12, 24, 48, 96 };

		/// <summary>
		/// 一幅 1:100万图幅按比例尺分成的行数（列数）；未知比例尺按 1:100万
		/// </summary>
		/// <param name="scale"></param>
		/// <returns></returns>
		private static int GetSheetCount(int scale)
		{
			int index = Array.IndexOf(Scales, scale);
			return index < 0 ? 1 : SheetCounts[index];
		}

		/// <summary>
		/// 计算比例尺代码：1:100万 A，1:50万 B 至 1:1万 G
		/// </summary>
		/// <param name="scale"></param>
		/// <returns></returns>
		private static string GetScaleCode(int scale)
		{
			int index = Array.IndexOf(Scales, scale);
			return ((char)('A' + Math.Max(index, 0))).ToString();
		}
		
		/// <summary>
		/// 计算 1:100万图幅行号 A-V：自赤道起每 4° 纬度一行
		/// </summary>
		/// <param name="scale"></param>
		/// <param name="coord">纬度</param>
		/// <returns></returns>
		private static string GetSheetCodeAD(double scale, double coord)
		{
			return ((char)('A' + (int)Math.Floor(coord / 4.0))).ToString();
		}

		/// <summary>
		/// 计算 1:100万图幅列号 1-60（一位或两位）：自 180°W 起每 6° 经度一列
		/// </summary>
		/// <param name="scale"></param>
		/// <param name="coord">经度</param>
		/// <returns></returns>
		private static string GetSheetCode1Or2(double scale, double coord)
		{
			return ((int)Math.Floor((coord + 180.0) / 6.0) + 1).ToString(CultureInfo.InvariantCulture);
		}
	}
}
