/*
 * Describes one tile grid level as mutable values: a string identifier, a scale denominator, a
 * top-left corner point, the tile width and height as int, and the matrix width and height as
 * long. Every setter stores its value unchanged, so zero or negative sizes are kept as given.
 */
namespace GalbeRo.CommonTypes.OGC.WMTS
{
    public class TileMatrix
    {
        private string _identifier;

        public string Identifier
        {
            get => _identifier;
            set => _identifier = value;
        }

       
        private double _scaleDenominator;

        /// <summary>
        /// The denominator represents the corresponding scale as calculated by the formulae described in the OGC WMTS 1.0.0 standard
        /// </summary>
        public double ScaleDenominator
        {
            get => _scaleDenominator;
            set => _scaleDenominator = value;
        }

        private Point2D _topLeftCorner;

        public Point2D TopLeftCorner
        {
            get => _topLeftCorner;
            set => _topLeftCorner = value;
        }
        

        private int _tileWidth;

        public int TileWidth
        {
            get => _tileWidth;
            set => _tileWidth = value;
        }

        private int _tileHeight;       

        public int TileHeight
        {
            get => _tileHeight;
            set => _tileHeight = value;
        }
       
        /// <summary>
        /// Tile sizes are int while matrix dimensions are long. A matrix count may therefore exceed
        /// the int range, for example 2^31 columns, while a single tile's size cannot.
        /// </summary>
        private long _matrixWidth;

        public long MatrixWidth
        {
            get => _matrixWidth;
            set => _matrixWidth = value;
        }

        private long _matrixHeight;

        public long MatrixHeight
        {
            get => _matrixHeight;
            set => _matrixHeight = value;
        }

        public string ToXML()
        {
            string str = "";            
            return str;
        }
    }
}
