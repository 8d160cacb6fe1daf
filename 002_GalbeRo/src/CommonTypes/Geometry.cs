using System.Runtime.Caching;
using Newtonsoft.Json;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace GalbeRo.CommonTypes
{
    /// <summary>
    /// 几何实体类型
    /// </summary>
    public enum GeometryType {
        /// <summary>
        /// 点类型
        /// </summary>
        Point,
        /// <summary>
        /// 线类型
        /// </summary>
        Polyline,
        /// <summary>
        /// 面类型
        /// </summary>
        Polygon,

        /// <summary>
        /// 椭圆类型
        /// </summary>
        Ellipse,

        /// <summary>
        /// 圆环类型
        /// </summary>
        Circle,

        /// <summary>
        /// 多点类型
        /// </summary>
        MultiPoint,

        /// <summary>
        /// 多段线类型
        /// </summary>
        MultiPolyline,

        /// <summary>
        /// 多边形类型
        /// </summary>
        MultiPolygon,

        /// <summary>
        /// 矩形类型
        /// </summary>
        Rectangle,

        /// <summary>
        /// 集合类型
        /// </summary>
        GeometryCollection,

        POINT = Point,
        POLYLINE = Polyline,
        PolyLine = Polyline
    }

    /// <summary>
    /// 几何实体基类
    /// </summary>
    public abstract class Geometry {
        /// <summary>
        /// 几何地图名称
        /// </summary>
        private string _Name;
        /// <summary>
        /// 属性字典
        /// </summary>
        public Dictionary<string, string> Properties;

        public string Name {
            get {
                return _Name;
            }
            set {
                _Name = value;
            }
        }

        /// <summary>
        /// 由几何形状中的点集合
        /// </summary>
        public abstract List<Point2D> Points { get; }

        /// <summary>
        /// 几何图形的类型
        /// </summary>
        public abstract GeometryType GeoType { get; }

		/// <summary>
		/// 转换为高德的地理坐标系
		/// </summary>
		public List<PointLatLng> ToPointLatLngs() {
			return Points.ToPointLatLngs();
		}


        /// <summary>
        /// 获取当前形状几何中心点
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public Point2D Center {
            // Marked JsonIgnore and XmlIgnore, so the centre is never written to JSON or XML
            // output.
            get {
                BoundingBox envelope = Envelope;
                return envelope == null ? null : envelope.Center;
            }
        }

        /// <summary>
        /// 获取几何图形的最小面积包络矩形。
        /// </summary>
        [XmlIgnore, JsonIgnore]
        public BoundingBox Envelope {
            // Also excluded from JSON and XML serialization, like Center.
            get {
                List<Point2D> points = Points;
                if (points == null || points.Count == 0) {
                    return null;
                }
                double minX = points[0].X, minY = points[0].Y, maxX = minX, maxY = minY;
                foreach (Point2D point in points) {
                    if (point.X < minX) minX = point.X;
                    if (point.X > maxX) maxX = point.X;
                    if (point.Y < minY) minY = point.Y;
                    if (point.Y > maxY) maxY = point.Y;
                }
                return new BoundingBox(minX, minY, maxX, maxY);
            }
        }

        /// <summary>
        /// Protected, so only derived shapes such as Polygon can create a Geometry.
        /// </summary>
        protected Geometry() {

        }
    }
}
