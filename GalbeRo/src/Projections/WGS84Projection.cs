using System;
using GalbeRo.Util;

namespace GalbeRo.Projections
{
    /// <summary>
    /// Geographic WGS84 (EPSG:4326) in the layout of the Tianditu "c" tile sets: longitude and
    /// latitude taken straight as x and y, 256-pixel tiles counted from the top-left corner
    /// (lat 90, lng -180). Zoom 1 is two tiles side by side at 0.703125 degrees a pixel, and each
    /// zoom halves that.
    /// </summary>
    public class WGS84Projection : PureProjection
    {
        public static readonly WGS84Projection Instance = new WGS84Projection();

        private const double MinLatitude = -90.0;
        private const double MaxLatitude = 90.0;
        private const double MinLongitude = -180.0;
        private const double MaxLongitude = 180.0;

        private readonly GSize tileSize = new GSize(256, 256);

        protected WGS84Projection()
        {
        }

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

        public override int EpsgCode
        {
            get { return 4326; }
        }

        /// <summary>
        /// Fixed at the top-left of the world, so a subclass that narrows Bounds keeps the grid.
        /// </summary>
        public override PointLatLng TileOrigin
        {
            get { return new PointLatLng(MaxLatitude, MinLongitude); }
        }

        /// <summary>
        /// Degrees per pixel: 360 degrees over 2^zoom tiles, so 0.703125 at zoom 1.
        /// </summary>
        protected virtual double GetTileMatrixResolution(int zoom)
        {
            return 360.0 / (TileSize.Width * Math.Pow(2.0, zoom));
        }

        /// <summary>
        /// Pixels from the top-left corner: at zoom 1 lat 0, lng 0 is pixel (256, 128).
        /// </summary>
        public override GPoint FromLatLngToPixel(double lat, double lng, int zoom)
        {
            lat = Clip(lat, MinLatitude, MaxLatitude);
            lng = Clip(lng, MinLongitude, MaxLongitude);
            double resolution = GetTileMatrixResolution(zoom);
            GSize size = GetTileMatrixSizePixel(zoom);
            return new GPoint((long)Clip(Math.Floor((lng - MinLongitude) / resolution), 0, size.Width - 1),
                (long)Clip(Math.Floor((MaxLatitude - lat) / resolution), 0, size.Height - 1));
        }

        public override PointLatLng FromPixelToLatLng(long x, long y, int zoom)
        {
            double resolution = GetTileMatrixResolution(zoom);
            return new PointLatLng(Clip(MaxLatitude - y * resolution, MinLatitude, MaxLatitude),
                Clip(MinLongitude + x * resolution, MinLongitude, MaxLongitude));
        }

        public override GSize GetTileMatrixMinXY(int zoom)
        {
            return new GSize(0, 0);
        }

        /// <summary>
        /// The last tile that holds part of the world: 360 by 180 degrees over the tile span, so
        /// zoom 1 gives (1, 0) and zoom 0 a single tile whose lower half lies past the pole.
        /// </summary>
        public override GSize GetTileMatrixMaxXY(int zoom)
        {
            double span = GetTileMatrixResolution(zoom) * TileSize.Width;
            return new GSize((long)Math.Ceiling((MaxLongitude - MinLongitude) / span) - 1,
                (long)Math.Ceiling((MaxLatitude - MinLatitude) / span) - 1);
        }

        /// <summary>
        /// Metres per pixel along the parallel of the latitude.
        /// </summary>
        public override double GetGroundResolution(int zoom, double latitude)
        {
            return CalculateGroundResolution(GetTileMatrixResolution(zoom), latitude);
        }

        /// <summary>
        /// In degrees per pixel, the unit of EPSG:4326.
        /// </summary>
        public override double GetLevelResolution(int zoom)
        {
            return GetTileMatrixResolution(zoom);
        }

        /// <summary>
        /// From the metres a pixel covers at the equator, so the scale is comparable with the
        /// Mercator schemes'.
        /// </summary>
        public override double GetLevelScale(int zoom)
        {
            return GetGroundResolution(zoom, 0) * DPI / 0.0254;
        }
    }
}
