/*
 * Serves as the shared base for the Mapbox satellite provider: spherical Mercator projection, the
 * WGS84 offset type, and an overlay list holding only the satellite singleton.
 */
using GalbeRo.Util;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    public abstract class MapboxSatelliteMapProviderBase : GalbeRoProvider
    {
        public MapboxSatelliteMapProviderBase()
            : base()
        {
        }

        GalbeRoProvider[] layers;

        public override PureProjection Projection
        {
            get { return MercatorProjection.Instance; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                // Built lazily because Instance is still null while its own constructor runs
                // through this base.
                if (layers == null)
                {
                    layers = new GalbeRoProvider[] { MapboxSatelliteMapProvider.Instance };
                }
                return layers;
            }
        }

        public override GalbeRo.Util.OffsetType OffsetType
        {
            get { return GalbeRo.Util.OffsetType.WGS84; }
        }
    }
}
