// Stand-in for ESRI.ArcGIS.Client.Geometry.Envelope (ESRI ArcGIS API for WPF): a rectangle in
// map units, written from the calls 007 makes.
using System;

namespace ESRI.ArcGIS.Client.Geometry
{
    /// <summary>
    /// An axis-aligned rectangle in map units (Web Mercator meters in the MBTiles viewer).
    /// </summary>
    public class Envelope
    {
        /// <summary>
        /// The rectangle spanned by two corners, given in either order.
        /// </summary>
        public Envelope(double x1, double y1, double x2, double y2)
        {
            XMin = Math.Min(x1, x2);
            YMin = Math.Min(y1, y2);
            XMax = Math.Max(x1, x2);
            YMax = Math.Max(y1, y2);
        }

        /// <summary>
        /// The west edge.
        /// </summary>
        public double XMin { get; private set; }

        /// <summary>
        /// The south edge.
        /// </summary>
        public double YMin { get; private set; }

        /// <summary>
        /// The east edge.
        /// </summary>
        public double XMax { get; private set; }

        /// <summary>
        /// The north edge.
        /// </summary>
        public double YMax { get; private set; }
    }
}
