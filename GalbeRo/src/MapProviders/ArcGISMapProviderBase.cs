/*
 * Shared base for the ArcGIS tile providers that fixes their projection to Mercator and their
 * offset type to WGS84, and exposes the overlays field.
 */
using System;

using GalbeRo.Projections;
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
    public abstract class ArcGISMapProviderBase : GalbeRoProvider
    {
        public static String UrlFormat;

        GalbeRoProvider[] overlays;

        public ArcGISMapProviderBase()
        {
        }

        public override PureProjection Projection
        {
            get { return MercatorProjection.Instance; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get { return overlays; }
        }

        public override OffsetType OffsetType
        {
            get { return OffsetType.WGS84; }
        }

        static ArcGISMapProviderBase()
        {
            // This runs before UrlFormat is first read, so it holds the ArcGIS REST services root
            // unless it is reassigned.
            UrlFormat = "http://server.arcgisonline.com/ArcGIS/rest/services";
        }
    }
}
