using GalbeRo.CommonTypes;

namespace GalbeRo
{
    /// <summary>
    /// Turns Web Mercator tile numbers into geographic areas.
    /// </summary>
    public static class MercatorConverter
    {
        /// <summary>
        /// The area of tile (x, y) at a level in degrees, longitude as X and latitude as Y: from
        /// its top-left corner to the top-left of the tile diagonally after it. Tile (1, 1) at
        /// level 1 gives (0, -85.05112878) to (180, 0).
        /// </summary>
        public static BoundingBox GetTileEnvelope(int level, long x, long y)
        {
            PureProjection projection = Projections.MercatorProjection.Instance;
            PointLatLng topLeft = projection.FromTileXYToPointLatLng(new GPoint(x, y), level);
            PointLatLng bottomRight = projection.FromTileXYToPointLatLng(new GPoint(x + 1, y + 1), level);
            return new BoundingBox(topLeft.Lng, bottomRight.Lat, bottomRight.Lng, topLeft.Lat);
        }
    }
}
