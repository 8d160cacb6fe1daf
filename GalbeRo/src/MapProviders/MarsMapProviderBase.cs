/*
 * Serves as the base for the Mars provider: it uses MercatorProjectionMars, reports the Mars
 * offset type and lists MarsMapProvider.Instance as its only overlay.
 */
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
    public abstract class MarsMapProviderBase : GalbeRoProvider
    {
        public MarsMapProviderBase()
            : base()
        {
        }

        GalbeRoProvider[] layers;

        public override PureProjection Projection
        {
            get { return MercatorProjectionMars.Instance; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                // Deferred to the first read, since Instance is unassigned while the singleton is
                // being constructed.
                if (layers == null)
                {
                    layers = new GalbeRoProvider[] { MarsMapProvider.Instance };
                }
                return layers;
            }
        }

        public override GalbeRo.Util.OffsetType OffsetType
        {
            get { return GalbeRo.Util.OffsetType.Mars; }
        }
    }
}
