namespace GalbeRo
{
    /// <summary>
    /// Works out a task's tiles from WGS84 points: by default on the WGS84 grid (EPSG:4326), in a
    /// ProProjection on the grid its coordinate system names.
    /// </summary>
    public class WGS84ProCalculator : Projection
    {
        public WGS84ProCalculator()
            : base(Projections.WGS84Projection.Instance)
        {
        }

        protected WGS84ProCalculator(PureProjection grid)
            : base(grid)
        {
        }

        /// <summary>
        /// A WGS84 point as the target grid takes it. The grids here (WGS84, CGCS2000, Mercator on
        /// the WGS84 axis) agree on longitude and latitude to well under a metre, so the
        /// coordinates carry over; they are kept inside the area the target covers, so a corner
        /// past the Mercator limit lands on its edge tile.
        /// </summary>
        public PointLatLng ConvertWGS84PointToPTWO(PointLatLng point, ProProjection target)
        {
            RectLatLng bounds = target.Bounds;
            return new PointLatLng(Clip(point.Lat, bounds.Bottom, bounds.Top), Clip(point.Lng, bounds.Left, bounds.Right));
        }

        public GPoint LatLngToTileXY(PointLatLng point, int zoom)
        {
            return FromLatLngToTileXY(point, zoom);
        }
    }
}
