namespace GalbeRo.MapProviders
{
    using System;
    using GalbeRo.Projections;

    /// <summary>
    /// Unlike the night road map, this derives from GoogleMapProviderBase rather than directly from
    /// GalbeRoProvider.
    /// </summary>
    public class GoogleNightHybridMapProvider : GoogleMapProviderBase
    {
        /// <summary>
        /// The only instance. It is assigned in the static constructor and is readonly after that,
        /// since the constructor is private.
        /// </summary>
        public static readonly GoogleNightHybridMapProvider Instance;

        /// <summary>
        /// Id returns this fixed value, and it differs from the night road map's Guid.
        /// </summary>
        readonly Guid gnightMapHybridProviderId = new Guid("57529188-D3D8-4fda-8521-4A4BBC19E2AC");
        public override Guid Id
        {
            get
            {
                return gnightMapHybridProviderId;
            }
        }

        readonly string name = "GoogleNightHybridMap";
        public override string Name
        {
            get
            {
                return name;
            }
        }

        readonly string cnName = "Google混合夜间地图";
        public override string CnName
        {
            get
            {
                return cnName;
            }
        }


        GalbeRoProvider[] overlays;
        /// <summary>
        /// The night images under this source's own road and label layer.
        /// </summary>
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] { GoogleNightMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        /// <summary>
        /// Public and writable by any caller. It starts as an empty string.
        /// </summary>
        public string GoogleRoadVersion = "";

        private GoogleNightHybridMapProvider()
        {
        }

        static GoogleNightHybridMapProvider()
        {
            Instance = new GoogleNightHybridMapProvider();
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImageUsingHttp(MakeGoogleRoadUri(pos, zoom, GoogleRoadVersion));
        }

        /// <summary>
        /// The road and label layer ("h@") in ver, or while that is empty in the program's road
        /// version.
        /// </summary>
        private string MakeGoogleRoadUri(GPoint pos, int zoom, string ver)
        {
            return MakeTileImageUrl(string.IsNullOrEmpty(ver) ? ConstVar.GOOGLE_VER_ROAD : "h@" + ver, pos, zoom);
        }

        public override PureProjection Projection
        {
            get
            {
                return MercatorProjection.Instance;
            }
        }
    }
}
