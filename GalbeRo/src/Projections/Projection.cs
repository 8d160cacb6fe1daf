/*
 * Adapts a tile grid picked by EPSG code to the PureProjection interface by forwarding each
 * overridden member to one wrapped projection, so callers and subclasses such as GlobalMercator
 * get that grid's numbers unchanged.
 */
namespace GalbeRo
{
    /// <summary>
    /// The projection of a tile grid chosen by its grid system, given as the EPSG code the tiles
    /// are cut in (PureProjection.FromEPSG); every calculation is that projection's.
    /// </summary>
    public class Projection : PureProjection
    {
        /// <summary>
        /// The projection that does all the work, set once in the constructor.
        /// </summary>
        private readonly PureProjection grid;

        public Projection(int gridSystem)
            : this(FromEPSG(gridSystem))
        {
        }

        /// <summary>
        /// Lets a subclass hand in a projection directly instead of looking one up, as
        /// GlobalMercator does with the Web Mercator instance.
        /// </summary>
        protected Projection(PureProjection grid)
        {
            this.grid = grid;
        }

        public override GSize TileSize
        {
            get { return grid.TileSize; }
        }

        public override double Axis
        {
            get { return grid.Axis; }
        }

        public override double Flattening
        {
            get { return grid.Flattening; }
        }

        public override RectLatLng Bounds
        {
            get { return grid.Bounds; }
        }

        public override PointLatLng TileOrigin
        {
            get { return grid.TileOrigin; }
        }

        public override int EpsgCode
        {
            get { return grid.EpsgCode; }
        }

        /// <summary>
        /// Pixels, tile ranges and resolutions all come from the same wrapped grid, so a converted
        /// point lies within the ranges these methods report.
        /// </summary>
        public override GPoint FromLatLngToPixel(double lat, double lng, int zoom)
        {
            return grid.FromLatLngToPixel(lat, lng, zoom);
        }

        public override PointLatLng FromPixelToLatLng(long x, long y, int zoom)
        {
            return grid.FromPixelToLatLng(x, y, zoom);
        }

        public override GSize GetTileMatrixMinXY(int zoom)
        {
            return grid.GetTileMatrixMinXY(zoom);
        }

        public override GSize GetTileMatrixMaxXY(int zoom)
        {
            return grid.GetTileMatrixMaxXY(zoom);
        }

        /// <summary>
        /// Forwarded so a grid with its own metres per pixel, such as Baidu's 2^(18 - zoom), keeps
        /// it.
        /// </summary>
        public override double GetGroundResolution(int zoom, double latitude)
        {
            return grid.GetGroundResolution(zoom, latitude);
        }

        public override double GetLevelResolution(int zoom)
        {
            return grid.GetLevelResolution(zoom);
        }

        public override double GetLevelScale(int zoom)
        {
            return grid.GetLevelScale(zoom);
        }
    }
}
