// Stand-in for the tiled-layer base of the ESRI ArcGIS API for WPF (ESRI.ArcGIS.Client), written
// from 007's MBTilesLayer, which derives from it. Its grid is the only one the stand-in Map draws:
// Web Mercator, 256-pixel tiles, level 0 one tile for the world, row 0 at the north.

namespace ESRI.ArcGIS.Client
{
    /// <summary>
    /// A layer made of square tiles on the Web Mercator grid, which the map asks for one at a time.
    /// </summary>
    public abstract class TiledLayer
    {
        /// <summary>
        /// The encoded image (PNG, JPEG...) of the tile at a level, row (counted from the north) and
        /// column; null when the layer has no such tile.
        /// </summary>
        public abstract byte[] GetTileData(int level, int row, int col);
    }
}
