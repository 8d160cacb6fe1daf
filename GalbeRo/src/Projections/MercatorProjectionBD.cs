using System;

namespace GalbeRo.Projections
{
    /// <summary>
    /// Baidu Mercator: Baidu's metres, Mercator on the ellipsoid over BD-09 coordinates, one metre a
    /// pixel at zoom 18 and twice as many each zoom out. Baidu numbers tiles from the equator and
    /// the prime meridian with Y growing north; here pixels count from the top-left of a 2^zoom
    /// square of tiles centred on that origin, so Baidu's tile is (X - 2^(zoom-1),
    /// 2^(zoom-1) - 1 - Y), the conversion the Baidu providers make.
    /// </summary>
    public class MercatorProjectionBD : MercatorVariantProjection
    {
        public static readonly new MercatorProjectionBD Instance = new MercatorProjectionBD();

        /// <summary>
        /// Baidu's deepest zoom.
        /// </summary>
        private const int MaxZoom = 19;

        private MercatorProjectionBD()
        {
        }

        /// <summary>
        /// The pixel size of the tile square at the deepest zoom, the furthest any tile can lie.
        /// </summary>
        public GSize MaxPxSize
        {
            get { return GetTileMatrixSizePixel(MaxZoom); }
        }

        /// <summary>
        /// Metres per pixel: 2^(18 - zoom). The square is then 2^26 metres across at every zoom,
        /// wider than the 40 075 km of the equator, so the tiles round its edge stay empty.
        /// </summary>
        private static double Resolution(int zoom)
        {
            return Math.Pow(2.0, 18 - zoom);
        }

        public override GPoint FromLatLngToPixel(double lat, double lng, int zoom)
        {
            double resolution = Resolution(zoom);
            double half = GetTileMatrixSizePixel(zoom).Width / 2.0;
            double mx = Axis * Clip(lng, -180, 180) * Math.PI / 180.0;
            double my = Axis * MercatorY(lat);
            return new GPoint((long)Math.Floor(half + mx / resolution), (long)Math.Floor(half - my / resolution));
        }

        public override PointLatLng FromPixelToLatLng(long x, long y, int zoom)
        {
            double resolution = Resolution(zoom);
            double half = GetTileMatrixSizePixel(zoom).Width / 2.0;
            double mx = (x - half) * resolution;
            double my = (half - y) * resolution;
            return new PointLatLng(LatitudeOfY(my / Axis), mx / Axis * 180.0 / Math.PI);
        }

        public override double GetGroundResolution(int zoom, double latitude)
        {
            return Resolution(zoom) * Math.Cos(latitude * Math.PI / 180.0);
        }
    }
}
