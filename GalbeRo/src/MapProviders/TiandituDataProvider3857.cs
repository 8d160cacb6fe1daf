/*
 * Holds two tile sources that both build DataServer URLs from a tile's X, Y and zoom and then
 * fetch them over HTTP. The Chongqing terrain provider uses China2000Projection and chooses its
 * host and level from the secure flag and the zoom. The Beijing provider chooses its host from the
 * zoom alone and lists a no-annotation provider before itself in Overlays. Each class exposes one
 * shared Instance, which its static constructor sets.
 */
using GalbeRo.Projections;
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 重庆地形
    /// </summary>
    public class TiandituChongQingTerrainMapProvider : GalbeRoProvider
    {
        public static readonly TiandituChongQingTerrainMapProvider Instance;

        /// <summary>
        /// This format has no {3} slot, so the server number passed with it is ignored and every
        /// request goes to the t0 host.
        /// </summary>
        public static string UrlFormat = "http://t0.tianditu.com/DataServer?T=ter_c&x={1}&y={2}&l={0}";
        public static string SecureUrlFormat1 = "http://t{3}.tianditu.com/DataServer?T=ter_c&x={1}&y={2}&l={0}";

        static TiandituChongQingTerrainMapProvider()
        {
            Instance = new TiandituChongQingTerrainMapProvider();
        }

        readonly Guid id = new Guid("789B5861-1FA7-44a2-8A5E-DFDC97F63CAA");
        public override Guid Id => id;

        public override PureProjection Projection => China2000Projection.Instance;

        readonly string name = "TiandituChongQingTerrain";
        public override string Name => name;

        readonly string cnName = "天地图-重庆(地形)";
        public override string CnName => cnName;

        public override bool IsEmptyAreaNotReturnData => true;

        private GalbeRoProvider[] overlays;
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] { this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;

            // Under the secure flag, and for zooms above 6 otherwise, the level sent is one less
            // than the zoom. For example, zoom 7 sends l=6, which is the same level that zoom 6
            // sends through UrlFormat.
            if (SecureProtocol)
            {
                url = string.Format(SecureUrlFormat1, zoom - 1, pos.X, pos.Y, GalbeRoProvider.GetServerNum(pos, 7));
            }
            else
            {
                if (zoom <= 6)
                {
                    url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GalbeRoProvider.GetServerNum(pos, 7));
                }
                else
                {
                    url = string.Format(SecureUrlFormat1, zoom - 1, pos.X, pos.Y, GalbeRoProvider.GetServerNum(pos, 7));
                }
            }

            return GetTileImageUsingHttp(url, "");
        }

    }

    /// <summary>
    /// 天地图-北京
    /// </summary>
    public class TiandituBeiJingMapProvider : TiandituProviderBase4326
    {
        public static readonly TiandituBeiJingMapProvider Instance;

        /// <summary>
        /// Both formats ask for the same vec_c layer and differ only in the host.
        /// </summary>
        public static string UrlFormat = "http://t0.tianditu.com/DataServer?T=vec_c&x={1}&y={2}&l={0}";
        public static string SecureUrlFormat1 = "http://t{3}.tianditu.com/DataServer?T=vec_c&x={1}&y={2}&l={0}";

        static TiandituBeiJingMapProvider()
        {
            Instance = new TiandituBeiJingMapProvider();
        }

        readonly Guid id = new Guid("A140C18E-20CC-45ad-9C77-E4DE0147E3D3");
        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        readonly string name = "TiandituBeiJing";
        public override string Name
        {
            get
            {
                return name;
            }
        }

        readonly string cnName = "天地图-北京";
        public override string CnName
        {
            get
            {
                return cnName;
            }
        }

        private GalbeRoProvider[] overlays;
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // Built once on first read, with the no-annotation provider listed ahead of
                    // this one.
                    overlays = new GalbeRoProvider[] { TiandituBeiJingNoAnnoMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;

            // Zooms up to 8 go to the fixed t0 host, and from zoom 9 the server number picks the
            // host. Unlike the terrain provider, this one sends the zoom unchanged and never
            // checks SecureProtocol.
            if (zoom < 9)
            {
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GalbeRoProvider.GetServerNum(pos, 7));
            }
            else
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y, GalbeRoProvider.GetServerNum(pos, 7));
            }

            return GetTileImageUsingHttp(url, "");
        }
    }
}
