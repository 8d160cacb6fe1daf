using System;
using System.Collections.Generic;
using System.Drawing;
using GalbeRo.WindowsForms.Markers;

namespace GalbeRo.WindowsForms
{
    /// <summary>
    /// A closed area on the map, its outline through its points.
    /// </summary>
    public class GalbeRoPolygon : MapRoute
    {
        /// <summary>
        /// Earth radius in kilometres for Area, the same as MapRoute's for Distance.
        /// </summary>
        private const double EarthRadiusKm = 6378.137;

        /// <summary>
        /// The points in the control's pixels, worked out by the control before it draws.
        /// </summary>
        public readonly List<Point> LocalPoints = new List<Point>();

        /// <summary>
        /// Pen of the outline.
        /// </summary>
        public Pen Stroke = new Pen(Color.FromArgb(155, Color.MidnightBlue), 5);

        /// <summary>
        /// Brush of the inside.
        /// </summary>
        public Brush Fill = new SolidBrush(Color.FromArgb(155, Color.AliceBlue));

        /// <summary>
        /// Whether the area answers the mouse (enter, leave, click, double-click).
        /// </summary>
        public bool IsHitTestVisible { get; set; }

        /// <summary>
        /// True while the mouse is over the area.
        /// </summary>
        public bool IsMouseOver { get; internal set; }

        /// <summary>
        /// Whether a double-click on the area starts its action; on unless the shape turns it off.
        /// </summary>
        public bool EnableDoubleClick { get; set; } = true;

        /// <summary>
        /// Text drawn in the middle of the area.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Font of Title.
        /// </summary>
        public Font TitleFont { get; set; }

        /// <summary>
        /// Colour of Title.
        /// </summary>
        public Brush TitleColor { get; set; }

        /// <summary>
        /// Marker that shows the area's tooltip (its size ...), placed as ToolTipPosition says.
        /// </summary>
        public GalbeRoMarkerEllipse ToolTipMarker { get; set; }

        /// <summary>
        /// Where ToolTipMarker sits on the area.
        /// </summary>
        public MapRouteToolTipPosition ToolTipPosition { get; set; }

        /// <summary>
        /// Size of the area in square kilometres, on a sphere: the sum over the edges of
        /// (lng2 - lng1) * (2 + sin lat1 + sin lat2), times R² / 2.
        /// </summary>
        public double Area
        {
            get
            {
                List<PointLatLng> p = Points;
                if (p.Count < 3)
                {
                    return 0;
                }
                double sum = 0;
                for (int i = 0; i < p.Count; i++)
                {
                    PointLatLng a = p[i];
                    PointLatLng b = p[(i + 1) % p.Count];
                    sum += ToRadians(b.Lng - a.Lng) * (2 + Math.Sin(ToRadians(a.Lat)) + Math.Sin(ToRadians(b.Lat)));
                }
                return Math.Abs(sum * EarthRadiusKm * EarthRadiusKm / 2);
            }
        }

        public GalbeRoPolygon(IEnumerable<PointLatLng> points, string name)
            : base(points, name)
        {
        }

        /// <summary>
        /// Whether a point in the control's pixels lies inside the area (even-odd rule).
        /// </summary>
        public bool IsInsideLocal(int x, int y)
        {
            bool inside = false;
            for (int i = 0, j = LocalPoints.Count - 1; i < LocalPoints.Count; j = i++)
            {
                Point a = LocalPoints[i];
                Point b = LocalPoints[j];
                if ((a.Y > y) != (b.Y > y) && x < (double)(b.X - a.X) * (y - a.Y) / (b.Y - a.Y) + a.X)
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        private static double ToRadians(double degrees)
        {
            return degrees * Math.PI / 180;
        }
    }
}
