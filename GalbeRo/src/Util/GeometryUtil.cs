/*
 * Helpers that turn lists of latitude/longitude points into OGR geometries, run spatial tests on
 * them and turn results back into point arrays, plus small HTTP and network-status helpers.
 * Polygons built by ToGeoPolygon can be kept in a static cache under a caller-chosen key, so later
 * calls with that key get the same object back. The tile tests first probe a few pixel positions
 * of a 256-pixel tile with a ray-casting point test. Only when no probe lands inside the boundary
 * do they fall back to building the tile polygon and comparing geometries. HttpUtil shares one
 * static timeout and one agent string across all its requests.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using GalbeRo.CommonTypes;
using GalbeRo.Internals;
using OSGeo.OGR;
using OSGeo.OSR;
using Geometry = OSGeo.OGR.Geometry;
using PixelFormat = System.Drawing.Imaging.PixelFormat;

namespace GalbeRo.Util
{
    public partial class GeometryUtil
    {
        /// <summary>
        /// Cache for ToGeoPolygon keyed by the caller's key. A stored polygon is handed out as the
        /// same object to every later caller with that key, and points passed later under an
        /// existing key are ignored.
        /// </summary>
        private static Dictionary<string, Geometry> sPolygonReused = new Dictionary<string, Geometry>();

		/// <summary>
		/// export a polygon to kml format.
		/// </summary>
        public static void ToKml(Geometry geos, string filePath)
        {
        }

        #region compute Area or Length

        /// <summary>
        /// 计算面积。
        /// </summary>
        public static double GetArea(List<PointLatLng> polygon)
        {
            // Shoelace sum over raw degrees, so the result is in square degrees and signed:
            // counterclockwise rings in lng/lat give a positive value. For the square
            // (0,0),(1,0),(1,1),(0,1) the terms are 0, 1, 1, 0, giving 0.5 × 2 = 1. An empty list
            // gives 0.
            double result = 0;

            for (int i = 0, count = polygon.Count; i < count; i++)
            {
                double x1 = polygon[i].Lng;
                double y1 = polygon[i].Lat;
                // The modulo wraps the last point back to the first, so the ring need not repeat
                // its first point. A repeated first point only adds a zero term.
                double x2 = polygon[(i + 1) % count].Lng;
                double y2 = polygon[(i + 1) % count].Lat;
                result += (x1 * y2 - x2 * y1);
            }
            return 0.5 * result;
        }

        /// <summary>
        /// 计算 PointLatlng 数组的线长度或周长。
        /// </summary>
        public static double GetLength(List<PointLatLng> polygon)
        {
            double sum = 0;
            // An empty list makes len - 1 negative, so the loop is skipped and 0 is returned.
            for (int i = 0, len = polygon.Count; i < len - 1; ++i)
            {
                var p1 = polygon[i];
                // Each point is joined to the next one only, so an open line gets its length; a
                // ring gives its perimeter when the list repeats its first point at the end. A
                // single point yields 0.
                var p2 = polygon[i + 1];
                // Haversine distance between consecutive points, with degrees converted to
                // radians. Two points one degree of latitude apart on the equator give x =
                // sin²(π/360), so the central angle is π/180 and the segment adds R_EARTH ×
                // 0.01745.
                var d1 = (p2.Lng - p1.Lng) * Math.PI / 180;
                var d2 = (p2.Lat - p1.Lat) * Math.PI / 180;
                var r1 = p1.Lat * Math.PI / 180;
                var r2 = p2.Lat * Math.PI / 180;
                var x = Math.Sin(d2 / 2) * Math.Sin(d2 / 2) + Math.Cos(r1) * Math.Cos(r2) * Math.Sin(d1 / 2) * Math.Sin(d1 / 2);
                // The result is in whatever unit StuffConstants.R_EARTH uses.
                sum += StuffConstants.R_EARTH * 2 * Math.Atan2(Math.Sqrt(x), Math.Sqrt(1 - x));
            }
            return sum;
        }
        #endregion

        /// <summary>
        /// 用矢量库构造点。没有释放内存。
        /// </summary>
        public static Geometry ToMultiPoints(List<PointLatLng> points)
		{
            // Each item becomes a 2D point with x = Lng and y = Lat, added in list order.
            Geometry pts = new Geometry(wkbGeometryType.wkbMultiPoint);
            foreach (var item in points)
            {
                Geometry pt = new Geometry(wkbGeometryType.wkbPoint);
                pt.AddPoint_2D(item.Lng, item.Lat);
                pts.AddGeometry(pt);
            }
            return pts;
		}

		/// <summary>
		/// 构造三维坐标。第三维坐标为0。
		/// </summary>
		public static Geometry ToMultiGeoLines(List<List<PointLatLng>> points)
		{
			// Each inner list becomes one line string, with points in list order and x = Lng, y =
			// Lat.
			var multiLines = new Geometry(wkbGeometryType.wkbMultiLineString);
			foreach (var part in points)
			{
				var line = new Geometry(wkbGeometryType.wkbLineString);
				foreach (var item in part)
				{
					line.AddPoint(item.Lng, item.Lat, 0);
				}
				multiLines.AddGeometry(line);
			}
            return multiLines;
		}

        /// <summary>
        /// 构造三维坐标。第三维坐标为0。
        /// </summary>
        public static Geometry ToMultiGeoPolygons(List<List<PointLatLng>> points)
        {
            // Each inner list becomes a polygon with only an outer ring and no holes. The ring is
            // not closed here, so the caller's points must repeat the first point if OGR expects a
            // closed ring.
            var multiLines = new Geometry(wkbGeometryType.wkbMultiPolygon);
            foreach (var part in points)
            {
                var line = new Geometry(wkbGeometryType.wkbPolygon);
                var ring = new Geometry(wkbGeometryType.wkbLinearRing);
                foreach (var item in part)
                {
                    ring.AddPoint(item.Lng, item.Lat, 0);
                }
                line.AddGeometry(ring);
                multiLines.AddGeometry(line);
            }
			return multiLines;
        }

        /// <summary>
        /// 构造三维坐标。第三维坐标为0。
        /// </summary>
        public static Geometry ToGeoPolygon(List<Point2D> points)
        {
			// Goes through the overload with no key, so the result is never cached.
			return ToGeoPolygon(points.ToPointLatLngs());
        }

        /// <summary>
        /// 构造三维坐标。第三维坐标为0。
        /// </summary>
        public static Geometry ToGeoPolygon(List<PointLatLng> points, string key = "", int epsgCode = 4326)
		{
            // An empty key skips the cache entirely, and a new polygon is built on every call.
            if (key != "")
			{
				// When the cache already holds int.MaxValue entries it is emptied instead of
				// looked up, and the polygon is rebuilt.
				if (sPolygonReused.Count == int.MaxValue)
				{
                    sPolygonReused.Clear();
				}
				else
				{
                    Geometry polygon_0 = null;
					if (sPolygonReused.TryGetValue(key, out polygon_0))
					{
						return polygon_0;
					}
				}
			}

			Geometry line = new Geometry(wkbGeometryType.wkbLinearRing);
			foreach (var item in points)
			{
				// The z value of 0 is dropped again by FlattenTo2D below, so the returned polygon
				// is 2D.
				line.AddPoint(item.Lng, item.Lat, 0);
			}
			Geometry polygon = new Geometry(wkbGeometryType.wkbPolygon);
			polygon.AddGeometry(line);
			polygon.AssignSpatialReference(new SpatialReference(""));
			polygon.SetSpatialReference(new SpatialReference(""));
			polygon.FlattenTo2D();
			// The same size check runs before storing. Add throws if the key is already present,
			// but the lookup above has already returned for keys in the cache.
			if (key != "")
			{
				if (sPolygonReused.Count == int.MaxValue)
				{
                    sPolygonReused.Clear();
				}
				else
				{
                    sPolygonReused.Add(key, polygon);
				}
			}
            return polygon;
		}

		/// <summary>
		/// 将一个多边形，转换为 WGS84 下的多边形。
		/// </summary>
		public static PointLatLng[][] ToPoints(Geometry polygon)
		{
			// For a multipolygon, only ring 0 (the outer ring) of each member is read, so holes
			// are dropped.
			if (polygon.GetGeometryType() == wkbGeometryType.wkbMultiPolygon)
			{
				List<PointLatLng[]> result = new List<PointLatLng[]>();
				for (int i = 0; i < polygon.GetGeometryCount(); ++i)
				{
                    Geometry sub_polygon_1 = polygon.GetGeometryRef(i);
                    Geometry ring_0 = sub_polygon_1.GetGeometryRef(0);
					List<PointLatLng> tmp = new List<PointLatLng>();
                    for (int j = 0; j < ring_0.GetPointCount(); ++j)
					{
						double[] xyz = new double[3];
                        ring_0.GetPoint(j, xyz);
						// Points are copied as stored, with y becoming Lat and x becoming Lng. No
						// reprojection takes place here.
						tmp.Add(new PointLatLng(xyz[1], xyz[0]));
					}
					result.Add(tmp.ToArray());
				}
                return result.ToArray();
			}
			else
			{
				List<PointLatLng[]> result = new List<PointLatLng[]>();
				// Otherwise each child geometry becomes one array. For a plain polygon that means
				// one array per ring, holes included. A geometry with no children, such as a
				// single point, gives an empty array.
				for (int i = 0; i < polygon.GetGeometryCount(); ++i)
				{
                    Geometry sub_polygon = polygon.GetGeometryRef(i);
					List<PointLatLng> tmp = new List<PointLatLng>();
					for (int j = 0; j < sub_polygon.GetPointCount(); ++j)
					{
						double[] xyz = new double[3];
						sub_polygon.GetPoint(j, xyz);
						tmp.Add(new PointLatLng(xyz[1], xyz[0]));
					}
					result.Add(tmp.ToArray());
				}
                return result.ToArray();
			}
		}

        /// <summary>
        /// 判断一个多边形是否包含另一个多边形。
        /// </summary>
        public static bool Contains(List<PointLatLng> polygon1, List<PointLatLng> polygon2)
        {
            // Both polygons are built fresh and uncached on every call.
            var geos1 = ToGeoPolygon(polygon1);
            var geos2 = ToGeoPolygon(polygon2);
            return geos1.Contains(geos2);
        }

        public static bool Intersects(long tileX, long tileY, int tileZ, PureProjection projection, List<PointLatLng> polygon2)
        {
            // Builds the tile's outline as a point list through ToPolygonFromGeoPolygon, then uses
            // the plain list test below.
            var polygon1 = ToPolygonFromGeoPolygon(projection, tileX, tileY, tileZ).ToList();
            var result = Intersects(polygon1, polygon2);

            return result;
        }

        /// <summary>
        /// 判断两个多边形是否相交。
        /// </summary>
        public static bool Intersects(List<PointLatLng> polygon1, List<PointLatLng> polygon2)
        {
            var geos1 = ToGeoPolygon(polygon1);
            var geos2 = ToGeoPolygon(polygon2);
            return geos1.Intersect(geos2);
        }

        /// <summary>
        /// 判断一个多边形是否包含另一个多边形。
        /// </summary>
        public static bool GeoContains(Geometry polygon1, Geometry polygon2)
        {
            var result = polygon1.Contains(polygon2);
			return result;
        }

        /// <summary>
        /// 判断两个多边形是否相交。
        /// </summary>
        public static bool GeoIntersect(Geometry polygon1, Geometry polygon2)
        {
			// When OGR reports no intersection, a second check still counts the pair as
			// intersecting if their overlap area exceeds 1% of the smaller area. For example,
			// areas 100 and 50 give a threshold of 0.5.
			var result = polygon1.Intersect(polygon2);
            if (!result)
            {
                if (polygon1.Intersection(polygon2).GetArea() > 0.01 * Math.Min(polygon1.GetArea(), polygon2.GetArea()))
                    return true;
            }
            return result;
        }

        public static PointLatLng[][] GeoIntersection(Geometry polygon1, Geometry polygon2)
        {
            var intersect = polygon1.Intersect(polygon2);
            // Returns null when the shapes are disjoint. Otherwise the intersection, whatever its
            // geometry type, is read back through ToPoints.
            if (intersect)
            {
                var result = polygon1.Intersection(polygon2);
                return ToPoints(result);
            }
            return null;
        }

        public static PointLatLng[][] GeoDifference(Geometry polygon1, Geometry polygon2)
        {
            // The difference is only computed when the shapes intersect. For disjoint shapes the
            // result is null, not the points of polygon1.
            var intersect = polygon1.Intersect(polygon2);
            if (intersect)
            {
                var result = polygon1.Difference(polygon2);
                return ToPoints(result);
            }
            return null;
        }

        public static bool TileIntersect2(long tileX, long tileY, int tileZ, PureProjection projection, List<PointLatLng> boundry, string boundryKey, out Point[][] paths)
        {
            paths = null;
            // Tiles are 256 pixels wide, so the tile's top-left pixel is its index × 256. For tile
            // (3,5) that is pixel (768,1280).
            var gp = new GPoint(tileX * 256, tileY * 256);
            PointLatLng point = ToPointLatLngFromPixelXY(projection, gp, tileZ);
            // A hit on any probe returns true with paths set to one array holding the single point
            // (0,0).
            var result = IsPointInPolygon(point, boundry);
            if (result)
            {
                paths = new Point[1][];
                paths[0] = new Point[1] { new Point(0, 0) };
                return true;
            }

            // Below zoom 8 tiles cover large areas, so three more probes are tried: the top
            // middle, the centre and the left middle of the tile.
            if (tileZ < 8)
            {
                gp = new GPoint(tileX * 256 + 128, tileY * 256);
                point = ToPointLatLngFromPixelXY(projection, gp, tileZ);
                result = IsPointInPolygon(point, boundry);
                if (result)
                {
                    paths = new Point[1][];
                    paths[0] = new Point[1] { new Point(0, 0) };
                    return true;
                }
                gp = new GPoint(tileX * 256 + 128, tileY * 256 + 128);
                point = ToPointLatLngFromPixelXY(projection, gp, tileZ);
                result = IsPointInPolygon(point, boundry);
                if (result)
                {
                    paths = new Point[1][];
                    paths[0] = new Point[1] { new Point(0, 0) };
                    return true;
                }
                gp = new GPoint(tileX * 256, tileY * 256 + 128);
                point = ToPointLatLngFromPixelXY(projection, gp, tileZ);
                result = IsPointInPolygon(point, boundry);
                if (result)
                {
                    paths = new Point[1][];
                    paths[0] = new Point[1] { new Point(0, 0) };
                    return true;
                }
            }
            // No probe was inside. The boundary polygon is built through the cache under
            // boundryKey, and the geometry overload decides and fills paths.
            var polygon1 = ToGeoPolygonFromPixel(projection, tileX, tileY, tileZ);
            Geometry polygon2 = ToGeoPolygon(boundry, boundryKey);
            return TileIntersect2(tileX, tileY, tileZ, projection, polygon1, polygon2, out paths);
        }

        /// <summary>
        /// 判断一个瓦片是否和一个多边形相交，如果相交，同时返回相交的图像。
        /// </summary>
        public static bool TileIntersect(long tileX, long tileY, int tileZ, PureProjection projection, Geometry boundry, out Point[][] paths)
        {
            paths = null;
            // Only ring 0 is read. For a polygon that is its outer ring, with Lat from y and Lng
            // from x. If there is no ring, the list stays empty, every probe then fails, and the
            // geometry test decides.
            List<PointLatLng> points = new List<PointLatLng>();
            Geometry ring = boundry.GetGeometryRef(0);
            if (ring != null)
            {
                for (int i = 0; i < ring.GetPointCount(); i++)
                {
                    points.Add(new PointLatLng(ring.GetY(i), ring.GetX(i)));
                }
            }
			// The same corner probe, and the extra probes below zoom 8, as in the list-based
			// overload.
			var gp = new GPoint(tileX * 256, tileY * 256);
			PointLatLng point = ToPointLatLngFromPixelXY(projection, gp, tileZ);
			var result = IsPointInPolygon(point, points);
			if (result)
			{
                paths = new Point[1][];
                paths[0] = new Point[1] { new Point(0, 0) };
                return true;
			}
			if (tileZ < 8)
			{
				gp = new GPoint(tileX * 256 + 128, tileY * 256);
				point = ToPointLatLngFromPixelXY(projection, gp, tileZ);
				result = IsPointInPolygon(point, points);
				if (result)
				{
					paths = new Point[1][];
					paths[0] = new Point[1] { new Point(0, 0) };
					return true;
				}
				gp = new GPoint(tileX * 256 + 128, tileY * 256 + 128);
				point = ToPointLatLngFromPixelXY(projection, gp, tileZ);
				result = IsPointInPolygon(point, points);
				if (result)
				{
					paths = new Point[1][];
					paths[0] = new Point[1] { new Point(0, 0) };
					return true;
				}
				gp = new GPoint(tileX * 256, tileY * 256 + 128);
				point = ToPointLatLngFromPixelXY(projection, gp, tileZ);
				result = IsPointInPolygon(point, points);
				if (result)
				{
					paths = new Point[1][];
					paths[0] = new Point[1] { new Point(0, 0) };
					return true;
				}
			}

            var polygon1 = ToGeoPolygonFromPixel(projection, tileX, tileY, tileZ);
            return TileIntersect2(tileX, tileY, tileZ, projection, polygon1, boundry, out paths);
        }

        // 计算经纬度是否在多边形内。
        private static bool IsPointInPolygon(PointLatLng latLng, List<PointLatLng> polygon)
		{
			// Ray casting: it counts how many edges the eastward ray from the point crosses. An
			// odd count means inside, and a point found on an edge counts as inside at once.
			if (polygon == null || polygon.Count == 0) return false;
			int count = 0;
			var point = new PointLatLng(latLng.Lat, latLng.Lng);
			for (int i = 1; i < polygon.Count; i++)
			{
				var line = GetRayCrossing(polygon[i - 1], polygon[i], point);
				if (line == 0) return true;
				if (line == 1) count++;
			}
			// The closing edge from the last point back to the first is added only when the ring
			// does not already repeat its first point.
			if (polygon[0] != polygon[polygon.Count - 1])
			{
				var line = GetRayCrossing(polygon[polygon.Count - 1], polygon[0], point);
				if (line == 0) return true;
				if (line == 1) count++;
			}
			var result = false;
			if (count % 2 == 1)
			{
				result = true;
			}
			return result;
		}

        // 判断从第三点向东的射线与第一、二点构成的边的关系：0 在边上，1 相交，其他不相交。
        private static int GetRayCrossing(PointLatLng start, PointLatLng end, PointLatLng point)
		{
            //Lng 表示东西经度 （横）
            //Lat 表示南北纬度 （纵）
			Double x1, x2, x3, y1, y2;
			var first = new PointLatLng(start.Lat, start.Lng);
			var second = new PointLatLng(end.Lat, end.Lng);
			//交换first,second的位置，使得first.x<second.x
			if (first.Lat > second.Lat)
			{
				var swap = first;
				first = second;
				second = swap;
			}
			// In this method x holds latitude and y holds longitude. After the swap, x1 ≤ x3.
			x1 = first.Lat;
			x2 = point.Lat;
			x3 = second.Lat;
			y1 = first.Lng;
			y2 = point.Lng;
			if (y1 == y2)
			{
				if (first.Lng == second.Lng)
				{
					return (2);
				}
				if (x1 == x2)
				{
					return (0);
				}
				if (x2 == x3)
				{
					return (0);
				}
			}
			//如果first的纬度（x）=point的纬度（x'）则就是点first, 射线经过顶点first
			if (y1 == y2)
			{
				if (x1 == x2)
				{
					return (0);
				}
			}
			//如果second的纬度（x）=point的纬度（x'）则就是点second, 射线经过顶点second
			if (x2 == x3)
			{
				if (y2 == second.Lng)
				{
					return (0);
				}
			}
			//first的纬度x<point的纬度x'<second的纬度y
			if (x1 < x2 && x2 < x3)
			{
				//边在该纬度处的经度
				double crossLng = y1 + (x2 - x1) * (second.Lng - y1) / (x3 - x1);
				// Example: edge from (lat 0, lng 0) to (lat 2, lng 4) with the point at lat 1
				// gives crossLng = 0 + 1 × 4 / 2 = 2. A point at lng 1 returns 1, at lng 2 returns
				// 0, and at lng 3 falls through to 3.
				if (crossLng == y2)
					return (0);
				if (crossLng > y2)
					return (1);
			}
			//无边相交
			return (3);
		}
    }

	internal class GridTilesCalculateUtil
	{
	}

    public static class HttpUtil
    {
        /// <summary>
        /// Timeout in milliseconds shared by all three request methods. Changing it affects every
        /// later request.
        /// </summary>
        public static int TimeoutMs = 6000;
        public static string UserAgent;

        static HttpUtil()
        {
            // Built once when the class is first used, from random numbers, so every request in
            // one run sends the same agent string unless it is reassigned.
            UserAgent = $"Mozilla/5.0 (Windows NT {Stuff.random.Next(10, 39)}.{Stuff.random.Next(1, 10)}; {Stuff.random.Next(DateTime.Today.Year - 4, DateTime.Today.Year)}-11-{Stuff.random.Next(12)} {Stuff.random.Next(30)}:54) mobile/14B100 Safari/8536.25";
        }

		/// <summary>
		/// Windows-only call; on other systems the import fails when InternetState is first called.
		/// </summary>
		[DllImport("wininet.dll")]
        private extern static bool InternetGetConnectedState(int p0, int p1);

        /// <summary>
        /// 检验系统的当前网络连接状况
        /// </summary>
        public static bool InternetState()
        {
			return InternetGetConnectedState(0, 0) == true;
		}

		/// <summary>
		/// ping 检测网络状况。
		/// </summary>
		public static bool PingIpOrDomainName(string strIpOrDName)
		{
            try
            {
				System.Net.NetworkInformation.Ping p = new System.Net.NetworkInformation.Ping();
                // Waits up to 3000 ms. Any exception, such as an unresolvable name, is logged and
                // yields false.
                var reply = p.Send(strIpOrDName, 3000);
                return reply.Status == System.Net.NetworkInformation.IPStatus.Success;
			}
            catch (Exception e)
            {
                LogUtil.Log("Error", e);
            }
			return false;
		}


        #region request url

        /// <summary>
        /// 请求server端返回数据,合并参数到URL需要自己编码
        /// </summary>
        /// <param name="url">地址URL</param>
        /// <param name="method">提交方式get、post</param>
        /// <param name="entity">实体对象，可为空</param>
        /// <returns>返回字符串</returns>
        public static string RequestByJSON(string url, string method = "get", string entity = "")
        {
            try
            {
				var request = (HttpWebRequest)WebRequest.Create(url);
				request.Timeout = TimeoutMs;
				request.Method = method;
				request.ContentType = "application/json";
				// A body is written only when entity has non-whitespace text. The request and
				// response are UTF-8.
				if (!string.IsNullOrWhiteSpace(entity))
				{
					using (var sw = new StreamWriter(request.GetRequestStream(), Encoding.UTF8))
					{
						sw.Write(entity);
						sw.Flush();
					}
				}
				var response = (HttpWebResponse)request.GetResponse();
				using (var sr = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
				{
					return sr.ReadToEnd();
				}
			}
            catch(Exception ex)
            {
                // Any failure, including a non-success HTTP status raised as an exception by
                // HttpWebRequest, is logged and yields "". So "" can mean either an error or an
                // empty body.
                LogUtil.Log("", ex);
            }
            return "";
        }

        public static string Request(string url, string method = "get", string referer = "", string charset = "")
        {
            int t = 0;
            // Up to three attempts, each with a request of its own, as a sent request can't be
            // sent again. A successful read returns immediately.
            for (int i = 0; i < 3; ++i)
            {
                // Attempts run back to back with no delay between them.
                HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
                request.Timeout = TimeoutMs;
                request.Method = method;
                request.ContentType = "text/html; charset=UTF-8";
                request.UserAgent = UserAgent;
                if (!string.IsNullOrEmpty(referer))
                {
                    request.Referer = referer;
                }
                try
                {
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    using (Stream stream = response.GetResponseStream())
                    {
                        // An unknown charset name makes GetEncoding throw inside the try, so it is
                        // treated like a failed request.
                        Encoding encoding = string.IsNullOrEmpty(charset) ? Encoding.UTF8 : Encoding.GetEncoding(charset);
                        using (var reader = new StreamReader(stream, encoding))
                        {
                            return reader.ReadToEnd();
                        }
                    }
                }
                catch (Exception ex)
                {
                    var msg = ex.Message;
                    // Only the first failure is classified, and later attempts keep that result.
                    // If all three attempts fail, t is never left at 0.
                    if (t == 0)
                    {
                        if (InternetState())
                        {
                            // Matches the message text of the exception that HttpWebRequest raises
                            // for a 404 status.
                            if (msg.Contains("(404) Not Found."))
                            {
                                t = 1;
                            }
                            else
                            {
                                t = 2;
                            }
                        }
                        else
                        {
                            t = -1;
                        }
                    }
                }
            }
            // Failure markers: "ExceptionTargetServer" when the network was up but the request
            // failed for another reason, "404" for a missing resource, and "NetError" when no
            // connection was reported. A body with exactly these texts cannot be told apart from a
            // failure.
            if (t == 2)
            {
                return "ExceptionTargetServer";
            }
            else if (t == 1)
            {
                return "404";
            }
            return "NetError";
        }

        public static string SimpleRequest(string url)
        {
			try
			{
                var request = (HttpWebRequest)HttpWebRequest.Create(url);
                request.Timeout = TimeoutMs;
                request.ContentType = "text/html; charset=UTF-8";
                // Uses HTTP/1.0 with the default method and no agent string, unlike Request. It
                // makes a single attempt, and any error is logged and returns "".
                request.ProtocolVersion = HttpVersion.Version10;
                using (Stream stream = request.GetResponse().GetResponseStream())
                {
					var streamReader = new StreamReader(stream, Encoding.UTF8);
					var contents = streamReader.ReadToEnd();
					return contents;
                }
			}
			catch (Exception ex)
            {
                LogUtil.Log("", ex);
                return "";
			}
        }
        #endregion
    }
}
