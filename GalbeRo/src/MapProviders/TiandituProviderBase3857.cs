/*
 * Base for one service's tile providers, sharing a Mercator projection and static key and
 * subdomain-count fields that every subclass sees.
 */
using System.Collections.Generic;
using GalbeRo.Projections;
using GalbeRo.Util;

namespace GalbeRo.MapProviders
{
    public abstract class TiandituProviderBase3857 : GalbeRoProvider
    {
        /// <summary>
        /// Static and shared by every subclass; it is appended to each tile URL, so set it before
        /// tiles are requested.
        /// </summary>
        public static string key;
        public static Dictionary<int, string> cookies;
        public static readonly int maxServer = 7;
        public static string UrlFormat;

        public TiandituProviderBase3857()
        {

        }

        public override bool OnInitialized()
        {
            return true;
        }

        public void SetCookie(GPoint pos)
        {
             

        }

        public override PureProjection Projection
        {
            get { return MercatorProjection.Instance; }
        }

        GalbeRoProvider[] overlays;
        public override GalbeRoProvider[] Overlays
        {
            get { return null; }
        }

    }
}
