using System.Collections.Generic;
using GalbeRo.CommonTypes.OGC.WMTS;

namespace GalbeRo.Services.Interfaces.WMTS
{
    /// <summary>
    /// A layer's link to a tile matrix set, with the tile ranges the layer covers per matrix.
    /// </summary>
    public class WMTSTileMatrixSetLink
    {
        /// <summary>
        /// The identifier of the linked tile matrix set.
        /// </summary>
        public string TileMatrixSet { get; set; }

        public List<TileMatrixLimits> TileMatrixSetLimits { get; set; } = new List<TileMatrixLimits>();
    }
}
