/*
 * Singleton hybrid provider on the Sougou base: it uses the Google China Mercator projection and
 * lists GoogleChinaMapProvider as its overlay. It gets each tile by passing the URL from
 * MakeTileUrl to the HTTP tile fetch.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 混合地图服务
    /// </summary>
    public partial class SougouHybridMapProvider : SougouMapProviderBase
    {
        private readonly Guid id = new Guid(Com.Upon83.K9MsTsCO8(@"OTMzOWYwYjMtODFiNS00NDc2LWIyN2MtOWMzOTFkNTA3Yjk8ou1yogv3NpJXXAZVkK1ENUj7gG6r/a3NwAv5cRxmF9Q="));
        public static readonly SougouHybridMapProvider Instance;
        /// <summary>
        /// Four entries, decoded each time an instance is constructed.
        /// </summary>
        private readonly string[] domains = new string[]
        {
            Com.Upon83.Yemrw4phXDIWA(@"U7HM6ywtZfmGHZwMbx4FrQ=="),
            Com.Upon83.Yemrw4phXDIWA(@"ytlzihNaxCcc0KwUqG16vw=="),
            Com.Upon83.Yemrw4phXDIWA(@"Z9rMMCCveZs9LQ9dR7lurQ=="),
            Com.Upon83.Yemrw4phXDIWA(@"fgzLTWxkckKENFgDIozD3Q==")
        };
        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        private readonly string name = Com.Upon83.BjTzx15yL4qJr(@"M4KPqGU+CsEeQcM6HrByAL03v2OaYrDF9noou+QKELCH8ogZbi4ZYvSyElDy37+6");

        public override string Name
        {
            get
            {
                return name;
            }
        }

        private readonly string cnName = Com.Upon83.G5Vz4jhAXt2qQ(@"GdtqqG7jIhUNLEcgIEfUXw==");
        public override string CnName
        {
            get
            {
                return cnName;
            }
        }

        public override PureProjection Projection
        {
            get
            {
                return MercatorProjectionGoogleChina.Instance;
            }
        }

        GalbeRoProvider[] overlays;

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // Built on first read and cached, so repeated reads return the same array
                    // object.
                    overlays = new GalbeRoProvider[] { GoogleChinaMapProvider.Instance };
                }
                return overlays;
            }
        }

        /// <summary>
        /// No instance constructor is declared, so other code can still create instances besides
        /// this shared Instance, each with its own overlay cache.
        /// </summary>
        static SougouHybridMapProvider()
        {
            Instance = new SougouHybridMapProvider();
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // MakeTileUrl gets the raw tile position and zoom. No Y correction is done here,
            // unlike in the SoSo providers.
            string url = MakeTileUrl(pos, zoom);
            return GetTileImageUsingHttp(url);
        }
    }
}
