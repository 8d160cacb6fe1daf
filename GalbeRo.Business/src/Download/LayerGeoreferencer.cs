using GalbeRo.CommonTypes;

namespace GalbeRo.Business.Download
{
    /// <summary>
    /// Places the tiles of a layer on the earth.
    /// </summary>
    public abstract class LayerGeoreferencer
    {
        /// <summary>
        /// The envelope in degrees of the tile holding point (x, y), given in tile units, at a
        /// level.
        /// </summary>
        public abstract BoundingBox GetTileEnvelope(double x, double y, int level);
    }

    /// <summary>
    /// Web Mercator tiles.
    /// </summary>
    public class MercatorLayerGeoreferencer : LayerGeoreferencer
    {
        public override BoundingBox GetTileEnvelope(double x, double y, int level)
        {
            return MercatorConverter.GetTileEnvelope(level, (long)System.Math.Floor(x), (long)System.Math.Floor(y));
        }
    }
}
