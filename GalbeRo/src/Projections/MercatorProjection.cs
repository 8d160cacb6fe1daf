using System;
using GalbeRo.Util;

namespace GalbeRo.Projections
{
    /// <summary>
    /// Web Mercator (EPSG:3857), the scheme of Google, Bing, ArcGIS Online and OpenStreetMap tiles:
    /// the sphere of the WGS84 semi-major axis drawn as a square, 2^zoom tiles of 256 pixels across
    /// and down, counted from the top-left corner (lat 85.05112878, lng -180).
    /// </summary>
    public class MercatorProjection : PureProjection
    {
        public static readonly MercatorProjection Instance = new MercatorProjection();

        /// <summary>
        /// The latitude where the square ends: its Mercator y is pi, as far from the equator as
        /// longitude 180 is from the prime meridian.
        /// </summary>
        protected const double MinLatitude = -85.05112878;
        protected const double MaxLatitude = 85.05112878;
        protected const double MinLongitude = -180.0;
        protected const double MaxLongitude = 180.0;

        private readonly GSize tileSize = new GSize(256, 256);

        public override GSize TileSize
        {
            get { return tileSize; }
        }

        public override double Axis
        {
            get { return StuffConstants.R_EARTH; }
        }

        public override double Flattening
        {
            get { return 1.0 / 298.257223563; }
        }

        public override RectLatLng Bounds
        {
            get { return RectLatLng.FromLTRB(MinLongitude, MaxLatitude, MaxLongitude, MinLatitude); }
        }

        /// <summary>
        /// Fixed at the top-left of the world, so a subclass that narrows Bounds keeps the grid.
        /// </summary>
        public override PointLatLng TileOrigin
        {
            get { return new PointLatLng(MaxLatitude, MinLongitude); }
        }

        /// <summary>
        /// The pixel holding the point: x grows east from lng -180, y south from the top. At zoom 1
        /// (512 pixels a side) lat 0, lng 0 is pixel (256, 256).
        /// </summary>
        public override GPoint FromLatLngToPixel(double lat, double lng, int zoom)
        {
            lat = Clip(lat, MinLatitude, MaxLatitude);
            lng = Clip(lng, MinLongitude, MaxLongitude);
            double x = (lng + 180.0) / 360.0;
            double sinLat = Math.Sin(lat * Math.PI / 180.0);
            double y = 0.5 - Math.Log((1.0 + sinLat) / (1.0 - sinLat)) / (4.0 * Math.PI);
            GSize size = GetTileMatrixSizePixel(zoom);
            return new GPoint((long)Clip(Math.Floor(x * size.Width), 0, size.Width - 1),
                (long)Clip(Math.Floor(y * size.Height), 0, size.Height - 1));
        }

        /// <summary>
        /// The top-left corner of a pixel. Pixels may run to the far edge (2^zoom * 256), so the
        /// bottom-right corner of the last tile can be asked for.
        /// </summary>
        public override PointLatLng FromPixelToLatLng(long x, long y, int zoom)
        {
            GSize size = GetTileMatrixSizePixel(zoom);
            double mx = Clip(x, 0, size.Width) / size.Width - 0.5;
            double my = 0.5 - Clip(y, 0, size.Height) / size.Height;
            double lat = 90.0 - 360.0 * Math.Atan(Math.Exp(-my * 2.0 * Math.PI)) / Math.PI;
            return new PointLatLng(lat, 360.0 * mx);
        }

        public override GSize GetTileMatrixMinXY(int zoom)
        {
            return new GSize(0, 0);
        }

        /// <summary>
        /// 2^zoom tiles each way: zoom 0 is one tile, zoom 1 is (1, 1).
        /// </summary>
        public override GSize GetTileMatrixMaxXY(int zoom)
        {
            long max = (1L << zoom) - 1;
            return new GSize(max, max);
        }
    }
}
