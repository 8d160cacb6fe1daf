/*
 * Fetches OpenCycleMap cycle tiles over HTTP and reports no overlays. GetTileImage builds the URL
 * from OCMUrlFormat, a host letter taken from ServerLetters at the index GetServerNum gives for
 * the tile, the zoom and the tile x and y. Everything else comes from OpenStreetMapProviderBase.
 */
namespace GalbeRo.MapProviders
{
    using System;
    using System.Web;

    public class OpenCycleMapProvider : OpenStreetMapProviderBase
    {
        public static readonly OpenCycleMapProvider Instance;

        readonly Guid openCycleMapProviderId = new Guid("0ACC020D-34B6-47e0-ABFE-832C69EBB970");
        /// <summary>
        /// The Id is a fixed literal, so it stays the same for every instance and on every run.
        /// </summary>
        public override Guid Id
        {
            get
            {
                return openCycleMapProviderId;
            }
        }

        readonly string name = "OpenCycleMap";
        public override string Name
        {
            get
            {
                return name;
            }
        }

        readonly string cnName = "OpenCycle 地图";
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

        private OpenCycleMapProvider()
        {
        }

        static readonly string OCMUrlFormat = "http://{0}.tile.opencyclemap.org/cycle/{1}/{2}/{3}.png";

        static OpenCycleMapProvider()
        {
            // This runs once, after OCMUrlFormat has been assigned, and makes the only instance
            // the private constructor allows.
            Instance = new OpenCycleMapProvider();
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
