using System;

namespace GalbeRo.CommonTypes
{
    /// <summary>
    /// Keeping geometries within the range of geographic coordinates.
    /// </summary>
    public static class GeometryRange
    {
        /// <summary>
        /// Moves every point of the geometry into the longitude and latitude range: X into
        /// [-180, 180], Y into [-90, 90]. Points already inside stay as they are.
        /// </summary>
        public static void InRange(this Geometry geometry)
        {
            if (geometry.Points == null)
                return;
            foreach (Point2D point in geometry.Points)
            {
                point.X = Math.Max(-180, Math.Min(180, point.X));
                point.Y = Math.Max(-90, Math.Min(90, point.Y));
            }
        }
    }
}
