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
        PolyLine = Polyline,
        MARKERPT = Point
    }

    /// <summary>
    /// 标识字段的含义
    /// </summary>
    public enum IdentifyType {
        /// <summary>
        /// 田块名
        /// </summary>
        FIRST_PAR,
        /// <summary>
        /// 农户名
        /// </summary>
        FARMER,
        /// <summary>
        /// 地类
        /// </summary>
        LAND_CATEGORY
    }

    /// <summary>
    /// The field that identifies a geometry: its label and its value.
    /// </summary>
    public class IdentifyField {
        public string Name { get; set; }

        public string Value { get; private set; }

        public void SetValue(string value) {
            Value = value;
        }
    }

    /// <summary>
    /// 几何实体基类
    /// </summary>
    public class Geometry {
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
        public virtual List<Point2D> Points {
            get {
                List<Point2D> points = new List<Point2D>();
                foreach (List<Point2D> part in _parts) {
                    points.AddRange(part);
                }
                return points;
            }
        }

        /// <summary>
        /// 几何图形的类型
        /// </summary>
        public virtual GeometryType GeoType {
            get {
                return _geoType;
            }
        }

        /// <summary>
        /// Parts (rings or lines) of a geometry made with Geometry(type); Points joins them.
        /// </summary>
        private readonly List<List<Point2D>> _parts = new List<List<Point2D>>();

        private readonly GeometryType _geoType;

        /// <summary>
        /// False once a name other than the default one has been given.
        /// </summary>
        public bool NameIsDefault { get; set; } = true;

        public IdentifyType IdentifyType { get; set; }

        public IdentifyField IdentifyField { get; } = new IdentifyField();

        /// <summary>
        /// The KML geometry this shape was read from; kept out of JSON and XML output.
        /// </summary>
        [JsonIgnore, XmlIgnore]
        public SharpKml.Dom.Geometry PlacemarkGeometry;

        /// <summary>
        /// A shape of the given type, without points; its parts are added by ResetGeoPtByIndex.
        /// The identify field stands for the plot name.
        /// </summary>
        public Geometry(GeometryType type) {
            _geoType = type;
            IdentifyType = IdentifyType.FIRST_PAR;
        }

        /// <summary>
        /// Replaces the points of part index; -1 (or an index past the last part) appends them as
        /// a new part.
        /// </summary>
        public void ResetGeoPtByIndex(int index, List<Point2D> points) {
            if (index < 0 || index >= _parts.Count) {
                _parts.Add(points);
            } else {
                _parts[index] = points;
            }
        }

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
        /// For derived shapes such as Polygon, which hold their own points.
        /// </summary>
        protected Geometry() {

        }
    }
}
