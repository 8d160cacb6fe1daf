using System.Collections.Generic;

using GalbeRo.CommonTypes;

namespace GalbeRo.Util
{
    partial class DouglasUtil
    {
        /// <summary>
        /// Thins every line and polygon of the list with the tolerance D, in place: a line keeps
        /// the points Compress marks between its two ends, a polygon the points GetResult keeps
        /// around its closed ring. Points and other shapes are left as they are. Gives back the
        /// tolerance used and how many lines and polygons were thinned.
        /// </summary>
        public void SvgCompressionDouglas(ref List<Geometry> geometries, out double d, out int lines, out int polygons)
        {
            d = this.D;
            lines = 0;
            polygons = 0;
            for (int i = 0; i < geometries.Count; i++)
            {
                Geometry geometry = geometries[i];
                List<Point2D> points = geometry.Points;
                Geometry thinned = null;
                if (geometry.GeoType == GeometryType.Polyline && points != null && points.Count > 2)
                {
                    ReadPoints(points);
                    Point2D first = Points[0], last = Points[Points.Count - 1];
                    first.State = "pass";
                    last.State = "pass";
                    Compress(first, last);
                    thinned = new Polyline(Points.FindAll(p => p.State != "remove"));
                    lines++;
                }
                else if (geometry.GeoType == GeometryType.Polygon && points != null && points.Count > 3)
                {
                    ReadPoints(points);
                    thinned = new Polygon(GetResult());
                    polygons++;
                }
                if (thinned != null)
                {
                    thinned.Name = geometry.Name;
                    thinned.Properties = geometry.Properties;
                    geometries[i] = thinned;
                }
            }
        }
    }
}
