using System;
using System.Collections.Generic;
using System.Collections;
using GalbeRo.CommonTypes;
using OSGeo.OSR;

using Newtonsoft.Json.Linq;
using System.IO;

namespace GalbeRo.Util
{
    public static class CoordinateTransformUtil
    {
        /// <summary>
        /// 把WGS84坐标系的点转换到targetProjection坐标系
        /// </summary>
        /// <param name="latLng"></param>
        /// <param name="targetProjection"></param>
        /// <returns></returns>
        public static Point2D TransformFromWGS84(this PointLatLng latLng, string targetProjection) {
            return new Point2D(latLng.Lng, latLng.Lat).Transform(Data.WGS84Projection, targetProjection);
        }

        /// <summary>
        /// 把点从一个坐标系转换到另外一个坐标系。底层使用Gdal转换，要求必须存在gdal_csharp.dll文件
        /// </summary>
        /// <param name="point">本点</param>
        /// <param name="sourceProjection">本点的坐标系</param>
        /// <param name="targetProjection">要转换到的坐标系</param>
        /// <returns></returns>
        public static Point2D Transform(this Point2D point, string sourceProjection, string targetProjection)
        {
            SpatialReference sr1 = new SpatialReference(sourceProjection);
            CoordinateTransformation trans;
            trans = new CoordinateTransformation(sr1,
                          new SpatialReference(targetProjection));
            return point.Transform(trans);
        }

        public static void Transform(ref PointLatLng point, string sourceProjection, string targetProjection) {
            var r = new Point2D(point.Lng, point.Lat).Transform(sourceProjection, targetProjection);
            point.Lat = r.Y;
            point.Lng = r.X;
        }

        /// <summary>
        /// 地理坐标系向任意坐标系转换（由于代码中没有乘以PI/180，因此是角度为单位）， transform是一个转换对象，转换方法：
        /// CoordinateTransformation cds = new CoordinateTransformation(shpSR, new SpatialReference("EPSG:" + gDBSpRef.EPSGCode));
        /// </summary>
        public static Point2D Transform(this Point2D point, CoordinateTransformation transformObj = null)
        {
            double x = point.X, y = point.Y;

            if (transformObj == null)
            {
                // With no transform given, the default always goes from EPSG:4326 to EPSG:4529;
                // input X is longitude and Y is latitude, in degrees.
                SpatialReference sr = new SpatialReference("");

                sr.ImportFromEPSG(4326);

                SpatialReference sr1 = new SpatialReference("");

                sr1.ImportFromEPSG(4529);

                transformObj = new CoordinateTransformation(sr, sr1);
            }

            // The transform updates x and y in place; z is passed as 0, so height is ignored.
            transformObj.TransformPoint(ref x, ref y, 0);

            return new Point2D(x, y);
        }

        public static PointLatLng TransformToWGS84(this Point2D point, string sourceProjection) {
            return point.Transform(sourceProjection, Data.WGS84Projection).TransformToLatLng();
        }

        /// <summary>
        /// Builds one transformation and reuses it for every point, rather than one per point as in
        /// Transform(point, source, target). An empty list gives an empty result.
        /// </summary>
        public static List<PointLatLng> TransformToWGS84(this List<PointLatLng> points, string sourceProjection) {
            SpatialReference sr1 = new SpatialReference(sourceProjection), sr = new SpatialReference(Data.WGS84Projection);
            CoordinateTransformation trans;
            trans = new CoordinateTransformation(sr1, sr);

            List<PointLatLng> res = new List<PointLatLng>();

            foreach (var point in points)
                res.Add(new Point2D(point.Lng, point.Lat).Transform(trans).TransformToLatLng());

            return res;
        }

        #region WebMercator投影实现

        /// <summary>
        /// 经纬度转墨卡托米制
        /// </summary>
        /// <param name="lonLat"></param>
        /// <returns></returns>
        public static Point2D LonLat2Mercator(Point2D lonLat)
        {
            // Longitude scales linearly, so 180 degrees maps to 20037508.342789 metres and 90
            // degrees to about 10018754.17.
            double x = lonLat.X * 20037508.342789 / 180;

            // Mercator latitude ln(tan(45° + lat/2)) expressed in degrees; at lat 0 this gives 0,
            // and at ±90 the tangent blows up, so poles give infinite or undefined values.
            double y = Math.Log(Math.Tan((90 + lonLat.Y) * Math.PI / 360)) /

                (Math.PI / 180);

            // This constant differs from the x scale constant, so x and y use slightly different
            // half-circumference values.
            y = y * 20037508.34789 / 180;

            return new Point2D(x, y);
        }

        /// <summary>
        /// 经纬度转墨卡托坐标系。
        /// </summary>
        /// <param name="lonLat"></param>
        /// <returns></returns>
        public static Point2D LonLat2Mercator(PointLatLng lonLat)
        {
            return LonLat2Mercator(new Point2D(lonLat.Lng, lonLat.Lat));
        }

        public static PointLatLng Mercator2lonLat2(Point2D pt) {
            return Mercator2lonLat(pt).TransformToLatLng();
        }

        /// <summary>
        /// 墨卡托转经纬度。GDAL存在以下问题！！ 注：以下数据来自于网络(http://www.toutiao.com/i6000393892966728706/)
        /// File format: Vector data as ESRI shapefile
        ///Geographical / Thematic Data Feature Services Standards
        ///
        /// Geographical Data Projection: 
        /// Geographic (Lon/Lat)
        /// Basemap Imagery Service Projection:
        /// Web Mercator
        /// Geographical Data Datum: 
        /// WGS 84
        /// Basemap Imagery Service Datum:
        /// WGS 84
        /// Geographical Data Coordinates: 
        /// Degree
        /// Basemap Imagery Service Coordinates:
        /// Meter
        /// Geographical Data Coding Language:
        /// EPSG: 4326
        /// Basemap Imagery Service Coding Language:
        /// EPSG:3857
        /// Wkid code is: 102100
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        public static Point2D Mercator2lonLat(Point2D pt)
        {
            // Inverse of LonLat2Mercator: 20037508.34789 metres maps back to 180 degrees of
            // longitude.
            double x = pt.X * 180 / 20037508.34789;
            double y = pt.Y * 180 / 20037508.34789;
            // Inverse Gudermannian: y in degrees is turned back into latitude; y = 0 gives
            // latitude 0.
            y = 180 / Math.PI * (2 * Math.Atan(Math.Exp(y * Math.PI / 180)) - Math.PI / 2);
            return new Point2D(x, y);
        }

        public static Point2D LonLat2Mercator2(PointLatLng lonLat) {
            // Uses the earth radius in kilometres with longitude in radians, so results are in
            // kilometres, not the metres that LonLat2Mercator returns.
            return new Point2D(MapProviders.GalbeRoProviders.GoogleMap.EarthRadiusKM * (Math.PI / 180 * lonLat.Lng), MapProviders.GalbeRoProviders.GoogleMap.EarthRadiusKM * Math.Log(Math.Tan(Math.PI / 4 + Math.PI / 180 * lonLat.Lat / 2)));
        }
        #endregion

        #region 坐标系转换

        #region 纬度转DMS

        /// <summary>
        /// 将DMS格式转换为经纬度
        /// </summary>
        /// <param name="value"></param>
        public static double TransDMSToLatLng(string value) {
            double tempDistance;
            int tDegree;
            int tMinute;
            double tSecond;
            int flag;
            // Expects the form produced by TransLatLngToDMS with a one-character unit after
            // degrees and two after seconds, followed by a hemisphere letter, e.g. "30°.15'.36''N"
            // gives 30 + (15 + 36/60)/60 = 30.26. Fewer than three dot-separated parts throws.
            string[] str = value.Split('.');
            tDegree = int.Parse(str[0].Substring(0, str[0].Length - 1));
            tMinute = int.Parse(str[1].Substring(0, str[1].Length - 1));
            tSecond = double.Parse(str[2].Substring(0, str[2].Length - 3));

            // Only E or N counts as positive; any other final character, including a missing
            // letter, makes the value negative.
            string lastDegree = str[2].Substring(str[2].Length - 1, 1);
            if (lastDegree == "E" || lastDegree == "N")
                flag = 1;
            else
                flag = -1;
            tempDistance = tSecond / 60;
            tempDistance = tMinute + tempDistance;
            tempDistance = tempDistance / 60;
            tempDistance = tDegree + tempDistance;
            return tempDistance * flag;
        }

        /// <summary>
        /// 把纬度、经度转换为度分表示，比如0°.30'.0''
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string TransLatLngToDMS(double value) {
            // Both branches format the absolute value; a negative value keeps its sign as a leading
            // minus. No hemisphere letter or unit marks are added; the output does not carry the
            // suffixes that TransDMSToLatLng needs.
            if (value >= 0) {
                ArrayList list = BreakDegree(value);
                return ToMin(Convert.ToDouble(list[0])) + "." + ToMin(Convert.ToDouble(list[1])) + "." + ToMin(Convert.ToDouble(list[2]));
            } else {
                ArrayList list = BreakDegree(Math.Abs(value));
                return "-" + ToMin(Convert.ToDouble(list[0])) + "." + ToMin(Convert.ToDouble(list[1])) + "." + ToMin(Convert.ToDouble(list[2]));
            }
        }

        /// <summary>
        /// 把度数分解为度、分、秒
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        static ArrayList BreakDegree(double d) {
            ArrayList list = new ArrayList();
            // Truncates to whole seconds: 30.2599 degrees gives 108935 seconds, so 30 degrees, 15
            // minutes, 35 seconds, and the fraction is dropped.
            int r = (int)(d * 3600);
            int minutes = (r / 60) % 60;
            int seconds = r % 60;
            int degrees = r / 3600;
            list.Add(degrees);
            list.Add(minutes);
            list.Add(seconds);
            return list;
        }

        static string ToMin(double dou) {
            // Pads single digits to two characters, e.g. 5 becomes "05".
            if (dou < 10) {
                return "0" + dou;
            } else {
                return dou.ToString();
            }
        }
        #endregion


        #endregion
    }
}
