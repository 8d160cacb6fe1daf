using System;

namespace GalbeRo
{
    /// <summary>
    /// The global Web Mercator grid (EPSG:3857) with the pixel-based steps of the download
    /// calculation.
    /// </summary>
    public class GlobalMercator : Projection
    {
        public GlobalMercator()
            : base(Projections.MercatorProjection.Instance)
        {
        }

        /// <summary>
        /// The tile holding a pixel, kept inside the zoom's tile matrix: a pixel on the far edge
        /// of the world (2^zoom * 256) falls in the last tile, not one past it.
        /// </summary>
        public GPoint PixelBaseToTileBase(double x, double y, int zoom)
        {
            GSize min = GetTileMatrixMinXY(zoom);
            GSize max = GetTileMatrixMaxXY(zoom);
            return new GPoint((long)Clip(Math.Floor(x / TileSize.Width), min.Width, max.Width),
                (long)Clip(Math.Floor(y / TileSize.Height), min.Height, max.Height));
        }

        /// <summary>
        /// The top-left corner of a pixel.
        /// </summary>
        public PointLatLng PixelBaseToLatLng(long x, long y, int zoom)
        {
            return FromPixelToLatLng(x, y, zoom);
        }
    }
}
