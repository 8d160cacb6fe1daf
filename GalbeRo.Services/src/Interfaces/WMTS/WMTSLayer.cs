using System.Collections.Generic;

namespace GalbeRo.Services.Interfaces.WMTS
{
    /// <summary>
    /// A layer a WMTS service offers and the tile matrix sets it is cut in.
    /// </summary>
    public class WMTSLayer
    {
        public string Identifier { get; set; }

        public List<WMTSTileMatrixSetLink> TileMatrixSetLink { get; set; } = new List<WMTSTileMatrixSetLink>();
    }
}
