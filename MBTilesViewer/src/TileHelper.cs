using System;
using System.Windows;

namespace MBTilesViewer
{
    /// <summary>
    /// Conversions for the Web Mercator (spherical Mercator) tiles of MBTiles files.
    /// </summary>
    public static class TileHelper
    {
        /// <summary>
        /// The radius of the sphere, in meters.
        /// </summary>
        private const double EarthRadius = 6378137;

        /// <summary>
        /// Converts a WGS84 latitude and longitude, in degrees, to Web Mercator meters
        /// (X east, Y north, 0,0 where the equator meets the prime meridian).
        /// </summary>
        public static Point ConvertLatLonToMeters(double lat, double lon)
        {
            double x = EarthRadius * lon * Math.PI / 180;
            double y = EarthRadius * Math.Log(Math.Tan(Math.PI / 4 + lat * Math.PI / 360));
            return new Point(x, y);
        }
    }
}
