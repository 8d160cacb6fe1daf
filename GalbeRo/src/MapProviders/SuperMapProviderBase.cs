/*
 * Gives subclasses fixed answers for projection, overlays and offset type, so a derived provider
 * only adds its identity and tile fetching.
 */
using System;
using GalbeRo;
using GalbeRo.Projections;
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
    public abstract class SuperMapProviderBase : GalbeRoProvider
    {
        public SuperMapProviderBase() { }
        public static String UrlFormat;

        public override PureProjection Projection
        {
            get { return null; }
        }

        GalbeRoProvider[] overlays;
        public override GalbeRoProvider[] Overlays
        {
            get { return null; }
        }

        public override OffsetType OffsetType
        {
            // The enum's zero value.
            get { return default(OffsetType); }
        }

    }
}
