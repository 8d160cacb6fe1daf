/*
 * Serves tiles through a singleton provider that gets its projection from
 * TiandituProviderBase4326, since Projection is not overridden here. GetTileImage builds the URL
 * from one of two templates depending on zoom. Only the low-zoom template has a server slot, which
 * GetServerNum fills. Overlays lists TiandituHaiNanNoAnnoMapProvider.Instance first and this
 * provider second.
 */
using System;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图海南地图
    /// </summary>
    public class TiandituHaiNanMapProvider : TiandituProviderBase4326
    {
        public static readonly TiandituHaiNanMapProvider Instance;

        /// <summary>
        /// Used below zoom 12. {0} is the level, {1} tile X, {2} tile Y, and {3} the server value
        /// from GetServerNum.
        /// </summary>
        public static string UrlFormat;
        /// <summary>
        /// Used from zoom 12 up. It has no server placeholder, and the zoom goes in unchanged.
        /// </summary>
        public static string SecureUrlFormat1;

        readonly Guid id;
        readonly string name;
        readonly string cnName;

        TiandituHaiNanMapProvider()
        {
            id = new Guid("{9B59B035-8574-4CC7-A19D-E1A468F706F8}");
            name = "TiandituHaiNanMapProvider";
            cnName = "天地图海南";
        }

        static TiandituHaiNanMapProvider()
        {
            UrlFormat = "http://{3}.www.tianditu.gov.cn/DataServer?T=img_w&x={1}&y={2}&l={0}";
            SecureUrlFormat1 = "http://srv.tianditu.com/hn/DataServer?T=img_w&l={0}&x={1}&y={2}";

            Instance = new TiandituHaiNanMapProvider();
        }

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        public override string Name
        {
            get
            {
                return name;
            }
        }

        public override string CnName
        {
            get
            {
                return cnName;
            }
        }

        public override bool IsEmptyAreaNotReturnData
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Created lazily on the first Overlays read, without a lock, and then reused.
        /// </summary>
        GalbeRoProvider[] overlays;
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] { TiandituHaiNanNoAnnoMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // The high-zoom URL is built first and then replaced for low zooms. Example: zoom 11
            // uses UrlFormat with GetServerNum(pos, 7) in {3}, while zoom 12 keeps this URL with
            // level 12.
            string url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            if (zoom < 12)
            {
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }

            return GetTileImageUsingHttp(url, "");
        }
    }
}
