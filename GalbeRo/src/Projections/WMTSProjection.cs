/*
 * Describes a WMTS tile source as a projection defined by WKT. Public fields hold the service URL,
 * parsed capabilities, layer name, tile-matrix-set link and top-left corner order, while read-only
 * properties expose the tile origin, WKT text, layer, tile size, projected bounds and matrix set
 * from private fields.
 */
namespace GalbeRo.Projections
{
    using GalbeRo;
    using GalbeRo.CommonTypes;
    using GalbeRo.CommonTypes.OGC.WMTS;
    using System.Runtime.CompilerServices;

    public class WMTSProjection : WKTProjection
    {
        public string WMTSUrl;
        public WMTSGetCapabilities Capablities;
        public string LayerName;
        public string TileMatrixSetLink;
        /// <summary>
        /// The constructor's matching parameter defaults to NOTSET.
        /// </summary>
        public WMTSTopLeftCornerOrder TopLeftCornerOrder;
        private Point2D projectedTileOrigin;
        private string wkt;
        private Layer wmtsLayer;
        private GSize tileSize;
        private BoundingBox projectedBounds;
        private TileMatrixSet matrixSet;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public WMTSProjection(string wmtsUrl, double dpi = 9.071428571428571, string layerName = null, string tileMatrixSet = null, WMTSTopLeftCornerOrder topLeftCornerOrder = WMTSTopLeftCornerOrder.NOTSET)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double GetGroundResolution(int zoom, double latitude)
        {
            return 0.0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override double GetLevelResolution(int zoom)
        {
            return 0.0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override GSize GetTileMatrixMaxXY(int zoom)
        {
            return default(GSize);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override GSize GetTileMatrixMinXY(int zoom)
        {
            return default(GSize);
        }

        /// <summary>
        /// Returns the stored origin unchanged. Each getter below likewise hands back its private
        /// field with no computation.
        /// </summary>
        public override Point2D ProjectedTileOrigin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this.projectedTileOrigin;
        }

        public override string WKT
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this.wkt;
        }

        public Layer WMTSLayer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this.wmtsLayer;
        }

        public override GSize TileSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this.tileSize;
        }

        public override BoundingBox ProjectedBounds
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this.projectedBounds;
        }

        /// <summary>
        /// The matrix set object is held apart from TileMatrixSetLink, which is only its name as a
        /// string.
        /// </summary>
        public TileMatrixSet MatrixSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => 
                this.matrixSet;
        }
    }
}
