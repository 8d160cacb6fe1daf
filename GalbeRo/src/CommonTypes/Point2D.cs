using System.Collections.Generic;

namespace GalbeRo.CommonTypes
{
    /// <summary>
    /// 二维坐标点。X为经度（或投影后的横坐标），Y为纬度（或投影后的纵坐标）
    /// </summary>
    public class Point2D
    {
        /// <summary>
        /// 横坐标
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// 纵坐标
        /// </summary>
        public double Y { get; set; }

        /// <summary>
        /// Free mark set by the line compression ("pass" to keep, "remove" to drop); null until
        /// set.
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="x">横坐标（经度）</param>
        /// <param name="y">纵坐标（纬度）</param>
        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>
        /// 转换为经纬度点：Y为纬度，X为经度
        /// </summary>
        public PointLatLng TransformToLatLng()
        {
            return new PointLatLng(Y, X);
        }

        /// <summary>
        /// 转换为只含本点的经纬度点集合
        /// </summary>
        public List<PointLatLng> ToPointLatLngs()
        {
            return new List<PointLatLng> { TransformToLatLng() };
        }
    }

    /// <summary>
    /// Conversions of point lists.
    /// </summary>
    public static class Point2DListExtensions
    {
        /// <summary>
        /// 转换为经纬度点集合，顺序不变；X为经度，Y为纬度
        /// </summary>
        public static List<PointLatLng> ToPointLatLngs(this List<Point2D> points)
        {
            List<PointLatLng> result = new List<PointLatLng>(points.Count);
            foreach (Point2D point in points)
            {
                result.Add(point.TransformToLatLng());
            }
            return result;
        }
    }
}
