namespace GalbeRo.Projections
{
    using GalbeRo;
    using GalbeRo.CommonTypes;
    using GalbeRo.Util;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Geographic projection on the 2000 datum that spans the whole globe, with tiles counted from
    /// the top-left corner.
    /// </summary>
    public class China2000Projection : PureProjection
    {
        public static readonly China2000Projection Instance;
        /// <summary>
        /// These limits cover every latitude and longitude, so no coordinate on the globe lies
        /// outside them.
        /// </summary>
        public readonly double MinLatitude = -90.0;
        public readonly double MaxLatitude = 90.0;
        public readonly double MinLongitude = -180.0;
        public readonly double MaxLongitude = 180.0;
        private static readonly double originLongitude;
        private static readonly double originLatitude;
        private GSize tileSize;

        /// <summary>
        /// Instance is built before the origin fields are assigned, so the instance constructor
        /// must not read them; at that point they still hold zero.
        /// </summary>
        static China2000Projection()
        {
            Instance = new China2000Projection();
            // The origin is the top-left corner of the globe, longitude -180 and latitude 90,
            // which makes tile columns grow eastward and rows grow southward.
            originLongitude = -180.0;
            originLatitude = 90.0;
        }

        /// <summary>
        /// Protected, so other code outside subclasses reaches this projection through Instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected China2000Projection()
        {
            tileSize = new GSize(256L, 256L);
        }

        /// <summary>
        /// The CGCS2000 ellipsoid: the WGS84 semi-major axis with flattening 1/298.257222101.
        /// </summary>
        public override double Axis =>
            StuffConstants.R_EARTH;

        public override double Flattening =>
            1.0 / 298.257222101;

        public override PointLatLng TileOrigin =>
            new PointLatLng(originLatitude, originLongitude);

        /// <summary>
        /// CGCS2000 geographic coordinates.
        /// </summary>
        public override int EpsgCode =>
            4490;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double GetLevelResolution(int level) => 
            GetTileMatrixResolution(level);

        /// <summary>
        /// From the metres a pixel covers at the equator, as for the other geographic grids.
        /// </summary>
        public override double GetLevelScale(int level) =>
            GetGroundResolution(level, 0) * DPI / 0.0254;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override GPoint FromLatLngToPixel(double lat, double lng, int zoom)
        {
            lat = Clip(lat, MinLatitude, MaxLatitude);
            lng = Clip(lng, MinLongitude, MaxLongitude);
            double resolution = GetTileMatrixResolution(zoom);
            GSize size = GetTileMatrixSizePixel(zoom);
            // Columns grow east of lng -180 and rows south of lat 90: at zoom 1 lat 0, lng 0 is
            // pixel (256, 128). Lat -90 and lng 180 fall on the last pixel, not past it.
            return new GPoint((long)Clip(System.Math.Floor((lng - originLongitude) / resolution), 0, size.Width - 1),
                (long)Clip(System.Math.Floor((originLatitude - lat) / resolution), 0, size.Height - 1));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PointLatLng FromPixelToLatLng(long x, long y, int zoom)
        {
            double resolution = GetTileMatrixResolution(zoom);
            return new PointLatLng(Clip(originLatitude - y * resolution, MinLatitude, MaxLatitude),
                Clip(originLongitude + x * resolution, MinLongitude, MaxLongitude));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetTileMatrixResolution(int zoom)
        {
            // The Tianditu "c" levels: zoom 1 puts the world in two 256-pixel tiles side by side,
            // 0.703125 degrees a pixel, and each zoom halves it.
            return 360.0 / (256.0 * System.Math.Pow(2.0, zoom));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double GetGroundResolution(int zoom, double latitude)
        {
            return CalculateGroundResolution(GetTileMatrixResolution(zoom), latitude);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override GSize GetTileMatrixMaxXY(int zoom)
        {
            // The last tile holding part of the globe: zoom 1 gives (1, 0).
            double span = GetTileMatrixResolution(zoom) * TileSize.Width;
            return new GSize((long)System.Math.Ceiling((MaxLongitude - MinLongitude) / span) - 1,
                (long)System.Math.Ceiling((MaxLatitude - MinLatitude) / span) - 1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override GSize GetTileMatrixMinXY(int zoom)
        {
            return new GSize(0L, 0L);
        }

        public override RectLatLng Bounds =>
            RectLatLng.FromLTRB(MinLongitude, MaxLatitude, MaxLongitude, MinLatitude);

        public override GSize TileSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this.tileSize;
        }
    }
}
