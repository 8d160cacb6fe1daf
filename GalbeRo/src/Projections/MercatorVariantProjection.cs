using System;
using GalbeRo.Util;

namespace GalbeRo
{
    /// <summary>
    /// World Mercator (EPSG:3395), the Mercator of sea charts: drawn on the WGS84 ellipsoid rather
    /// than a sphere, so away from the equator a latitude sits a little nearer to it than on Web
    /// Mercator. Tiles are the usual 2^zoom of 256 pixels each way, counted from the top-left.
    /// </summary>
    public class MercatorVariantProjection : PureProjection
    {
        public static readonly MercatorVariantProjection Instance = new MercatorVariantProjection();

        /// <summary>
        /// The latitude whose ellipsoidal Mercator y is pi, where the square world ends.
        /// </summary>
        protected const double MaxLatitude = 85.08405905;

        /// <summary>
        /// First eccentricity of the WGS84 ellipsoid, sqrt(2f - f^2).
        /// </summary>
        protected static readonly double Eccentricity = Math.Sqrt(2.0 / 298.257223563 - 1.0 / (298.257223563 * 298.257223563));

        private readonly GSize tileSize = new GSize(256, 256);

        protected MercatorVariantProjection()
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
            get { return 3395; }
        }

        public override RectLatLng Bounds
        {
            get { return RectLatLng.FromLTRB(-180, MaxLatitude, 180, -MaxLatitude); }
        }

        public override GPoint FromLatLngToPixel(double lat, double lng, int zoom)
        {
            lng = Clip(lng, -180, 180);
            double x = (lng + 180.0) / 360.0;
            double y = 0.5 - MercatorY(lat) / (2.0 * Math.PI);
            GSize size = GetTileMatrixSizePixel(zoom);
            return new GPoint((long)Clip(Math.Floor(x * size.Width), 0, size.Width - 1),
                (long)Clip(Math.Floor(y * size.Height), 0, size.Height - 1));
        }

        public override PointLatLng FromPixelToLatLng(long x, long y, int zoom)
        {
            GSize size = GetTileMatrixSizePixel(zoom);
            double mx = Clip(x, 0, size.Width) / size.Width - 0.5;
            double my = 0.5 - Clip(y, 0, size.Height) / size.Height;
            return new PointLatLng(LatitudeOfY(my * 2.0 * Math.PI), 360.0 * mx);
        }

        public override GSize GetTileMatrixMinXY(int zoom)
        {
            return new GSize(0, 0);
        }

        public override GSize GetTileMatrixMaxXY(int zoom)
        {
            long max = (1L << zoom) - 1;
            return new GSize(max, max);
        }

        /// <summary>
        /// Ellipsoidal Mercator y in units of the semi-major axis:
        /// ln(tan(45° + lat/2) * ((1 - e sin lat) / (1 + e sin lat))^(e/2)), the latitude clipped to
        /// ±MaxLatitude so that y stays within ±pi.
        /// </summary>
        protected static double MercatorY(double lat)
        {
            double phi = Clip(lat, -MaxLatitude, MaxLatitude) * Math.PI / 180.0;
            double esin = Eccentricity * Math.Sin(phi);
            return Math.Log(Math.Tan(Math.PI / 4.0 + phi / 2.0) * Math.Pow((1.0 - esin) / (1.0 + esin), Eccentricity / 2.0));
        }

        /// <summary>
        /// The latitude of a Mercator y (in units of the semi-major axis). It has no closed form on
        /// the ellipsoid: starting from the sphere's answer, each pass corrects by the eccentricity
        /// term, and a few passes settle it well below a millimetre.
        /// </summary>
        protected static double LatitudeOfY(double y)
        {
            double t = Math.Exp(-y);
            double phi = Math.PI / 2.0 - 2.0 * Math.Atan(t);
            for (int i = 0; i < 15; i++)
            {
                double esin = Eccentricity * Math.Sin(phi);
                double next = Math.PI / 2.0 - 2.0 * Math.Atan(t * Math.Pow((1.0 - esin) / (1.0 + esin), Eccentricity / 2.0));
                if (Math.Abs(next - phi) < 1e-12)
                {
                    phi = next;
                    break;
                }
                phi = next;
            }
            return phi * 180.0 / Math.PI;
        }
    }
}
