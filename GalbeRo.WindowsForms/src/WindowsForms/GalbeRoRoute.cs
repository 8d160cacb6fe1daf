using System;
using System.Collections.Generic;
using System.Drawing;
using GalbeRo.WindowsForms.Markers;

namespace GalbeRo.WindowsForms
{
    /// <summary>
    /// A line on the map through its points.
    /// </summary>
    public class GalbeRoRoute : MapRoute
    {
        /// <summary>
        /// The points in the control's pixels, worked out by the control before it draws.
        /// </summary>
        public readonly List<Point> LocalPoints = new List<Point>();

        /// <summary>
        /// Pen the line is drawn with; each route has its own, so changing its colour changes
        /// this route only.
        /// </summary>
        public Pen Stroke = new Pen(Color.FromArgb(144, Color.MidnightBlue), 5);

        /// <summary>
        /// Whether the line answers the mouse (enter, leave, click).
        /// </summary>
        public bool IsHitTestVisible { get; set; }

        /// <summary>
        /// True while the mouse is over the line.
        /// </summary>
        public bool IsMouseOver { get; internal set; }

        /// <summary>
        /// Marker that shows the route's tooltip (its length ...), placed as ToolTipPosition
        /// says.
        /// </summary>
        public GalbeRoMarkerEllipse ToolTipMarker { get; set; }

        /// <summary>
        /// Where ToolTipMarker sits on the route.
        /// </summary>
        public MapRouteToolTipPosition ToolTipPosition { get; set; }

        public GalbeRoRoute(IEnumerable<PointLatLng> points, string name)
            : base(points, name)
        {
        }
    }
}
