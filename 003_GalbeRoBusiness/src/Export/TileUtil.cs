namespace GalbeRo.Business.Export
{
    /// <summary>
    /// Tile numbers of the Web Mercator grid the export pages a task's tiles by.
    /// </summary>
    internal static class TileUtil
    {
        /// <summary>
        /// The tile holding a point at level z.
        /// </summary>
        public static GPoint FromLatLngToTileXY(PointLatLng point, int z)
        {
            return Projections.MercatorProjection.Instance.FromLatLngToTileXY(point, z);
        }
    }
}
