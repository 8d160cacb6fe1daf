using System;
using System.Collections.Generic;

namespace GalbeRo
{
    /// <summary>
    /// 路线：一串经纬度点及其名称。也用作多边形和行政区边界的点集，地图上的线和多边形都由它派生
    /// </summary>
    public class MapRoute
    {
        /// <summary>
        /// Mean earth radius in kilometres used for the length of a route (WGS84 semi-major axis).
        /// </summary>
        private const double EarthRadiusKm = 6378.137;

        private readonly List<PointLatLng> points;

        /// <summary>
        /// Null until Distance is assigned; while null, Distance is measured along Points.
        /// </summary>
        private double? distance;

        /// <summary>
        /// 路线的点，按顺序
        /// </summary>
        public List<PointLatLng> Points
        {
            get { return points; }
        }

        /// <summary>
        /// 规划点，即构成本路线（边界）的点
        /// </summary>
        public IEnumerable<PointLatLng> PlanPoints
        {
            get { return points; }
        }

        /// <summary>
        /// 编号
        /// </summary>
        public long Id { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 是否处于编辑状态（节点可拖动）
        /// </summary>
        public bool EnableEdit { get; set; }

        /// <summary>
        /// 是否响应右键菜单
        /// </summary>
        public bool EnableRightClick { get; set; }

        /// <summary>
        /// 长度，单位千米。未赋值时按各点间的大圆距离累加求得，赋值后返回所赋的值
        /// </summary>
        public double Distance
        {
            get
            {
                if (distance.HasValue)
                {
                    return distance.Value;
                }
                double result = 0;
                for (int i = 1; i < points.Count; i++)
                {
                    result += GetDistance(points[i - 1], points[i]);
                }
                return result;
            }
            set { distance = value; }
        }

        /// <summary>
        /// 距离的计算方式
        /// </summary>
        public string DistanceMethod { get; set; }

        /// <summary>
        /// 耗时
        /// </summary>
        public int Duration { get; set; }

        /// <summary>
        /// 耗时的计算方式
        /// </summary>
        public string DurationMethod { get; set; }

        /// <summary>
        /// 费用
        /// </summary>
        public double Cost { get; set; }

        /// <summary>
        /// 费用的计算方式
        /// </summary>
        public string CostMethod { get; set; }

        /// <summary>
        /// 终点，即最后一个点；没有点时为null
        /// </summary>
        public PointLatLng? To
        {
            get
            {
                if (points.Count > 0)
                {
                    return points[points.Count - 1];
                }
                return null;
            }
        }

        public MapRoute()
        {
            points = new List<PointLatLng>();
        }

        /// <summary>
        /// 构造函数。点被复制到本路线自己的列表中
        /// </summary>
        public MapRoute(IEnumerable<PointLatLng> points, string name)
        {
            this.points = new List<PointLatLng>(points);
            Name = name;
        }

        /// <summary>
        /// Great-circle distance in kilometres between two points (haversine formula).
        /// </summary>
        private static double GetDistance(PointLatLng p1, PointLatLng p2)
        {
            double lat1 = p1.Lat * Math.PI / 180;
            double lat2 = p2.Lat * Math.PI / 180;
            double dLat = lat2 - lat1;
            double dLng = (p2.Lng - p1.Lng) * Math.PI / 180;
            double a = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) +
                Math.Cos(lat1) * Math.Cos(lat2) * Math.Sin(dLng / 2) * Math.Sin(dLng / 2);
            return EarthRadiusKm * 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
        }
    }
}
