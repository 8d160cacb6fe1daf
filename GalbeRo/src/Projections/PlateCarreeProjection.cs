using System;

namespace GalbeRo
{
    /// <summary>
    /// Plate carrée in the OGC EPSG:4326 tile matrix set: the world is two tiles side by side at
    /// zoom 0, 0.703125 degrees a pixel, each zoom halving it; tiles count from the top-left.
    /// </summary>
    public class PlateCarreeProjection : Projections.WGS84Projection
    {
        public static readonly new PlateCarreeProjection Instance = new PlateCarreeProjection();

        private PlateCarreeProjection()
        {
        }

        /// <summary>
        /// 180 degrees over 2^zoom tiles: zoom 0 is 0.703125 degrees a pixel.
        /// </summary>
        protected override double GetTileMatrixResolution(int zoom)
        {
            return 180.0 / (TileSize.Width * Math.Pow(2.0, zoom));
        }
    }
}
