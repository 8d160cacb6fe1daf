/*
 * Serves Deqing city tiles. MakeTileImageUrl derives offset coordinates from the position and
 * zoom, then picks an address by the inherited MapType. GetTileImage fetches that address with the
 * base class's RefererUrl, and a single shared Instance is set up by the static constructor.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class SelvaNorDeqingMapProvider : SelvaNor3DMapProviderBase
    {
        public static readonly SelvaNorDeqingMapProvider Instance;

        private readonly Guid _id = new Guid("8283CC22-D873-11dd-A448-CE32C9135F5D");
        readonly string gMapUrlFormat = "http://203.0.113.11:8081/MapRender4D/eduSDK";
        readonly string sMapUrlFormat = "http://203.0.113.11:8081/MapRender4D/eduSDK";

        static SelvaNorDeqingMapProvider()
        {
            Instance = new SelvaNorDeqingMapProvider();
        }

        #region MapProviderBase Members

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return "SelvaNor China Deqing"; }
        }

        public override string CnName
        {
            get { return "E都市-德清"; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = MakeTileImageUrl(pos, zoom, e2Language.Language);

            return MyImage.FromUrl(url, this.RefererUrl);
        }

        string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            // c = 2^(zoom-1) and y0 = c / 2. For zoom 6, c = 32 and y0 = 16.
            long c = (long)1 << (zoom - 1);
            int y0 = (int)c >> 1;
            // Each coordinate drops by y0. At zoom 6, pos (20, 17) gives x = 4 and y = 1.
            long x = (long)(pos.X - y0), y = (long)(pos.Y - y0);
            string lang = e2Language.AllProperty[e2Language.Index];
            if (MapType == MapType.DelChinaSatellite)
            {
                return string.Format(sMapUrlFormat, c, y, x, zoom);
            }

            if (MapType == MapType.AnnoChinaSatellite)
            {
                return string.Format("https://webst04.is.autonavi.com/appmaptile?style=8&ltype=11&lang={0}&size=1&scale=1&z={3}&x={1}&y={2}",
                    lang, x, y, zoom);
            }

            // Any MapType not matched above returns this address.
            return string.Format(gMapUrlFormat, c, y, x, zoom);
        }
        #endregion
    }
}
