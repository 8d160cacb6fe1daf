using System;
using GalbeRo.CommonTypes;

namespace GalbeRo.Projections
{
    /// <summary>
    /// Spherical Mercator, the Web Mercator grid of the ArcGIS-style thematic layers, that can also
    /// give a point in projected metres.
    /// </summary>
    public class SphericalMercatorProjection : MercatorProjection
    {
        public static readonly new SphericalMercatorProjection Instance = new SphericalMercatorProjection();

        private SphericalMercatorProjection()
        {
        }

        /// <summary>
        /// The point in EPSG:3857 metres, X east and Y north of lat 0, lng 0: x = R * lng and
        /// y = R * ln(tan(45° + lat / 2)), R the semi-major axis. Lng 180 gives x = 20037508.34;
        /// latitudes are clipped to ±85.05112878, where y reaches the same value.
        /// </summary>
        public Point2D GetProjectedPoint(PointLatLng point)
        {
            double lat = Clip(point.Lat, MinLatitude, MaxLatitude) * Math.PI / 180.0;
            double x = Axis * point.Lng * Math.PI / 180.0;
            double y = Axis * Math.Log(Math.Tan(Math.PI / 4.0 + lat / 2.0));
            return new Point2D(x, y);
        }
    }
}
