using System;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Shared base of the OpenStreetMap-style sources: Web Mercator tiles, levels 0 to 18.
    /// </summary>
    public abstract class OpenStreetMapProviderBase : GalbeRoProvider
    {
        protected OpenStreetMapProviderBase()
        {
            MaxZoom = 18;
        }

        public override PureProjection Projection
        {
            get { return MercatorProjection.Instance; }
        }
    }
}
