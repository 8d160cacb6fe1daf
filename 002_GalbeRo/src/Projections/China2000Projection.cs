namespace GalbeRo.Projections
{
    using GalbeRo;
    using GalbeRo.CommonTypes;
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
        }

        public override double Axis =>
            0.0;

        public override double Flattening =>
            0.0;

        public override PointLatLng TileOrigin =>
            default(PointLatLng);

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double GetLevelResolution(int level) => 
            0.0;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override GPoint FromLatLngToPixel(double lat, double lng, int zoom)
        {
            return default(GPoint);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override PointLatLng FromPixelToLatLng(long x, long y, int zoom)
        {
            return default(PointLatLng);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double GetTileMatrixResolution(int zoom)
        {
            return 0.0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double GetGroundResolution(int zoom, double latitude)
        {
            return 0.0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override GSize GetTileMatrixMaxXY(int zoom)
        {
            return default(GSize);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override GSize GetTileMatrixMinXY(int zoom)
        {
            return default(GSize);
        }

        public override RectLatLng Bounds =>
            default(RectLatLng);

        public override GSize TileSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this.tileSize;
        }
    }
}
