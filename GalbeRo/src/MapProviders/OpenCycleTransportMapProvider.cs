/*
 * Fetches OpenCycleMap transport tiles over HTTP and reports no overlays. GetTileImage builds the
 * URL from OCMUrlFormat, a host letter taken from ServerLetters at the index GetServerNum gives
 * for the tile, the zoom and the tile x and y. Everything else comes from
 * OpenStreetMapProviderBase.
 */
namespace GalbeRo.MapProviders
{
    using System;
    using System.Web;

    public class OpenCycleTransportMapProvider : OpenStreetMapProviderBase
    {
        public static readonly OpenCycleTransportMapProvider Instance;

        readonly Guid openCycleTransportMapProviderId = new Guid("3B18141A-AA66-4de5-8782-E34763447198");
        public override Guid Id
        {
            get
            {
                return openCycleTransportMapProviderId;
            }
        }

        readonly string name = "OpenCycleTransportMap";
        public override string Name
        {
            get
            {
                return name;
            }
        }

        readonly string cnName = "OpenCycle 公共交通地图";
        public override string CnName
        {
            get
            {
                return cnName;
            }
        }

        GalbeRoProvider[] overlays;
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                return null;
            }
        }

        private OpenCycleTransportMapProvider()
        {
        }

        static readonly string OCMUrlFormat = "http://{0}.tile2.opencyclemap.org/transport/{1}/{2}/{3}.png";

        static OpenCycleTransportMapProvider()
        {
            // This runs once, after OCMUrlFormat has been assigned, because static initializers
            // run before this body.
            Instance = new OpenCycleTransportMapProvider();
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return GetTileImageUsingHttp(MakeTileImageUrl(pos, zoom, LanguageStr));
        }

        /// <summary>
        /// Spreads the tiles over the a, b and c hosts.
        /// </summary>
        private string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            return string.Format(OCMUrlFormat, ServerLetters[GetServerNum(pos, 3)], zoom, pos.X, pos.Y);
        }
    }
}
