using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GalbeRo.CommonTypes
{
    /// <summary>
    /// 多边形图形的实现类型
    /// </summary>
    public class Polygon : Geometry
    {
        /// <summary>
        /// 环的数据顶点
        /// </summary>
        private List<Point2D> _points;

        /// <summary>
        /// 几何矢量的类型
        /// </summary>
        public override GeometryType GeoType {
            get {
                // Every Polygon reports GeometryType.Polygon, whatever points it holds.
                return GeometryType.Polygon;
            }
        }

        /// <summary>
        /// 矢量几何图形的全部顶点
        /// </summary>
        public override List<Point2D> Points {
            get {
                return _points;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Polygon()
        {
            _points = new List<Point2D>();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="points">一组构成环的顶点</param>
        public Polygon(List<Point2D> points)
        {
            _points = points;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="name">名称，可为null</param>
        /// <param name="points">一组构成环的顶点</param>
        public Polygon(string name, List<Point2D> points)
        {
            Name = name;
            _points = points;
        }
    }
}
