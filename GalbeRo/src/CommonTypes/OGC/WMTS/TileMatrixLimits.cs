/*
 * Records inclusive-style row and column bounds for one tile matrix. It names that matrix only by
 * a string rather than holding a TileMatrix object.
 */
namespace GalbeRo.CommonTypes.OGC.WMTS
{
    public class TileMatrixLimits
    {
        private string _TileMatrix;

        public string TileMatrix
        {
            get => _TileMatrix;
            set => _TileMatrix = value;
        }

        /// <summary>
        /// No check ties the minimum to the maximum: setting MinTileRow to 5 and MaxTileRow to 2
        /// keeps both values as given.
        /// </summary>
        private long _MinTileRow;

        public long MinTileRow
        {
            get => _MinTileRow;
            set => _MinTileRow = value;
        }

        private long _MaxTileRow;

        public long MaxTileRow
        {
            get => _MaxTileRow;
            set => _MaxTileRow = value;
        }

        private long _MinTileCol;

        public long MinTileCol
        {
            get => _MinTileCol;
            set => _MinTileCol = value;
        }

        private long _MaxTileCol;

        public long MaxTileCol
        {
            get => _MaxTileCol;
            set => _MaxTileCol = value;
        }

        public string ToXML()
        {
            string str = "";

            return str;
        }
    }

}
