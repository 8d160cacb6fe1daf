using GalbeRo.Projections;
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 重庆卫星
    /// </summary>
    public class TiandituChongQingSatelliteMapProvider : GalbeRoProvider
    {
        public static readonly TiandituChongQingSatelliteMapProvider Instance;

        public static string UrlFormat = "http://t0.tianditu.com/DataServer?T=img_c&x={1}&y={2}&l={0}";
        public static string SecureUrlFormat1 = "http://t{3}.tianditu.com/DataServer?T=img_c&x={1}&y={2}&l={0}";

        static TiandituChongQingSatelliteMapProvider()
        {
            Instance = new TiandituChongQingSatelliteMapProvider();
        }

        readonly Guid id = new Guid("5681D4C7-97D1-4C95-B1E6-80BFFAD0B451");
        /// <summary>
        /// This fixed identity must stay stable so saved references to this source still resolve.
        /// </summary>
        public override Guid Id => id;

        public override PureProjection Projection => China2000Projection.Instance;

        readonly string name = "TiandituChongQingSatellite";
        public override string Name => name;

        readonly string cnName = "天地图-重庆(卫星)";
        public override string CnName => cnName;

        /// <summary>
        /// Created lazily on first read and then reused. It holds only this source; the Chongqing
        /// hybrid source lists it under its own layer.
        /// </summary>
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

        /// <summary>
        /// As for the Chongqing terrain: the level sent to the server is one below the local zoom,
        /// except on the plain path at zoom 6 or lower. For example, local zoom 8 requests l=7 and
        /// local zoom 5 requests l=5.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;

            if (!SecureProtocol && zoom <= 6)
            {
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GalbeRoProvider.GetServerNum(pos, 7));
            }
            else
            {
                url = string.Format(SecureUrlFormat1, zoom - 1, pos.X, pos.Y, GalbeRoProvider.GetServerNum(pos, 7));
            }

            return GetTileImageUsingHttp(url, "");
        }

    }
}
