using System.Collections.Generic;
using GalbeRo.CommonTypes.OGC.WMTS;

namespace GalbeRo.Services.Interfaces.WMTS
{
    /// <summary>
    /// A tile matrix set a WMTS service offers: its identifier, coordinate system and levels.
    /// </summary>
    public class WMTSTileMatrixSet
    {
        public string Identifier { get; set; }

        /// <summary>
        /// The EPSG code of the coordinate system the tiles are cut in.
        /// </summary>
        public int EpsgCode { get; set; }

        /// <summary>
        /// The tile matrices (one a level), identified by the level number.
        /// </summary>
        public List<TileMatrix> TileMatrix { get; set; } = new List<TileMatrix>();
    }
}
