/*
 * Links one TileMatrixSet object with a list of TileMatrixLimits. Both are stored by reference and
 * stay null until a caller assigns them.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Web;

namespace GalbeRo.CommonTypes.OGC.WMTS
{
    public class TileMatrixSetLink
    {
        private TileMatrixSet _TileMatrixSet;

        public TileMatrixSet TileMatrixSet
        {
            get => _TileMatrixSet;
            set => _TileMatrixSet = value;
        }

        /// <summary>
        /// Nothing here matches each entry's TileMatrix string to an Identifier in the linked set's
        /// TileMatrixs.
        /// </summary>
        private List< TileMatrixLimits> _TileMatrixSetLimits;

        public List< TileMatrixLimits> TileMatrixSetLimits
        {
            get => _TileMatrixSetLimits;
            set => _TileMatrixSetLimits = value;
        }

        public string ToXML()
        {
            string str = "";            
            return str;
        }
    }
}
