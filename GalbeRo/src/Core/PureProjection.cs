using System;

namespace GalbeRo
{
    /// <summary>
    /// A tile scheme: how geographic points map to pixels and tiles at each zoom level.
    /// </summary>
    public abstract class PureProjection
    {
        /// <summary>
        /// Size of a tile in pixels.
        /// </summary>
        public abstract GSize TileSize { get; }

        /// <summary>
        /// Semi-major axis of the ellipsoid, in metres.
        /// </summary>
        public abstract double Axis { get; }

        /// <summary>
        /// Flattening of the ellipsoid.
        /// </summary>
        public abstract double Flattening { get; }

        public abstract GPoint FromLatLngToPixel(double lat, double lng, int zoom);

        public abstract PointLatLng FromPixelToLatLng(long x, long y, int zoom);

        /// <summary>
        /// The first tile of the tile matrix at this zoom.
        /// </summary>
        public abstract GSize GetTileMatrixMinXY(int zoom);

        /// <summary>
        /// The last tile of the tile matrix at this zoom.
        /// </summary>
        public abstract GSize GetTileMatrixMaxXY(int zoom);

        /// <summary>
        /// The area the projection covers; the whole world unless a projection says otherwise.
        /// </summary>
        public virtual RectLatLng Bounds
        {
            get { return RectLatLng.FromLTRB(-180, 90, 180, -90); }
        }

        /// <summary>
        /// The point where tile 0,0 starts.
        /// </summary>
        public virtual PointLatLng TileOrigin
        {
            get { return new PointLatLng(Bounds.Top, Bounds.Left); }
        }

        /// <summary>
        /// EPSG code of the coordinate system the tiles are cut in.
        /// </summary>
        public virtual int EpsgCode
        {
            get { return 3857; }
        }

        /// <summary>
        /// Screen resolution the level scales are worked out for.
        /// </summary>
        public virtual double DPI
        {
            get { return 96.0; }
        }

        public GPoint FromLatLngToPixel(PointLatLng p, int zoom)
        {
            return FromLatLngToPixel(p.Lat, p.Lng, zoom);
        }

        public PointLatLng FromPixelToLatLng(GPoint p, int zoom)
        {
            return FromPixelToLatLng(p.X, p.Y, zoom);
        }

        public virtual GPoint FromPixelToTileXY(GPoint p)
        {
            return new GPoint((long)Math.Floor((double)p.X / TileSize.Width), (long)Math.Floor((double)p.Y / TileSize.Height));
        }

        public virtual GPoint FromTileXYToPixel(GPoint p)
        {
            return new GPoint(p.X * TileSize.Width, p.Y * TileSize.Height);
        }

        /// <summary>
        /// The top-left corner of a pixel; the same as FromPixelToLatLng.
        /// </summary>
        public PointLatLng PixelToLatLng(GPoint p, int zoom)
        {
            return FromPixelToLatLng(p, zoom);
        }

        public GPoint FromLatLngToTileXY(double lat, double lng, int zoom)
        {
            return FromPixelToTileXY(FromLatLngToPixel(lat, lng, zoom));
        }

        public GPoint FromLatLngToTileXY(PointLatLng p, int zoom)
        {
            return FromLatLngToTileXY(p.Lat, p.Lng, zoom);
        }

        /// <summary>
        /// The top-left corner of a tile.
        /// </summary>
        public PointLatLng FromTileXYToPointLatLng(GPoint tile, int zoom)
        {
            return FromPixelToLatLng(FromTileXYToPixel(tile), zoom);
        }

        public GSize GetTileMatrixSizeXY(int zoom)
        {
            GSize min = GetTileMatrixMinXY(zoom);
            GSize max = GetTileMatrixMaxXY(zoom);
            return new GSize(max.Width - min.Width + 1, max.Height - min.Height + 1);
        }

        public GSize GetTileMatrixSizePixel(int zoom)
        {
            GSize size = GetTileMatrixSizeXY(zoom);
            return new GSize(size.Width * TileSize.Width, size.Height * TileSize.Height);
        }

        /// <summary>
        /// Metres per pixel at a latitude; for Mercator schemes the ground shrinks with the cosine
        /// of the latitude.
        /// </summary>
        public virtual double GetGroundResolution(int zoom, double latitude)
        {
            return (Math.Cos(latitude * (Math.PI / 180)) * 2 * Math.PI * Axis) / GetTileMatrixSizePixel(zoom).Width;
        }

        /// <summary>
        /// Map units per pixel at a level.
        /// </summary>
        public virtual double GetLevelResolution(int zoom)
        {
            return GetGroundResolution(zoom, 0);
        }

        /// <summary>
        /// Scale denominator of a level at this projection's DPI (0.0254 metres an inch).
        /// </summary>
        public virtual double GetLevelScale(int zoom)
        {
            return GetLevelResolution(zoom) * DPI / 0.0254;
        }

        /// <summary>
        /// Metres per pixel at a latitude for a grid in degrees: a degree of longitude spans
        /// pi/180 of the semi-major axis at the equator and shrinks with the cosine of the latitude.
        /// </summary>
        protected double CalculateGroundResolution(double degreesPerPixel, double latitude)
        {
            return degreesPerPixel * (Math.PI / 180) * Axis * Math.Cos(latitude * (Math.PI / 180));
        }

        /// <summary>
        /// The projection whose tiles are cut in an EPSG code: Web Mercator for 3857 (and its old
        /// name 900913), World Mercator for 3395, WGS84 for 4326 and CGCS2000 for 4490; null for
        /// any other code.
        /// </summary>
        public static PureProjection FromEPSG(int epsgCode)
        {
            switch (epsgCode)
            {
                case 3857:
                case 900913:
                    return Projections.MercatorProjection.Instance;
                case 3395:
                    return MercatorVariantProjection.Instance;
                case 4326:
                    return Projections.WGS84Projection.Instance;
                case 4490:
                    return Projections.China2000Projection.Instance;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Clips a value to a range.
        /// </summary>
        protected static double Clip(double n, double minValue, double maxValue)
        {
            return Math.Min(Math.Max(n, minValue), maxValue);
        }
    }
}
