/*
 * Provides the Chengde city layer. GetTileImage builds an address with MakeTileImageUrl and
 * fetches the image with the base class's RefererUrl. The address branch is chosen by the
 * inherited MapType: DelChinaSatellite, AnnoChinaSatellite, or any other value.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class SelvaNorChengde2MapProvider : SelvaNor3DMapProviderBase
    {
        public static readonly SelvaNorChengde2MapProvider Instance;

        private readonly Guid _id = new Guid("A8CA2C37-4889-4680-BF1A-405A8A6BED0E");
        readonly string gMapUrlFormat = "http://203.0.113.11:8081/MapRender4D/eduSDK";
        readonly string sMapUrlFormat = "http://203.0.113.11:8081/MapRender4D/eduSDK";

        static SelvaNorChengde2MapProvider()
        {
            Instance = new SelvaNorChengde2MapProvider();
        }

        #region MapProviderBase Members

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return "SelvaNor China Chengde"; }
        }

        public override string CnName
        {
            get { return "E都市-承德"; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = MakeTileImageUrl(pos, zoom, e2Language.Language);

            return MyImage.FromUrl(url, this.RefererUrl);
        }

        string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            // The shift gives c = 2^(zoom-1), and y0 halves it. At zoom 2, c = 2 and y0 = 1. At
            // zoom 1, c = 1 and y0 = 0, leaving the position unchanged.
            long c = (long)1 << (zoom - 1);
            int y0 = (int)c >> 1;
            // The position is offset by y0. For zoom 2 and pos (1, 1), x = 0 and y = 0.
            long x = (long)(pos.X - y0), y = (long)(pos.Y - y0);
            string lang = e2Language.AllProperty[e2Language.Index];
            if (MapType == MapType.DelChinaSatellite)
            {
                return string.Format(sMapUrlFormat, c, y, x, zoom);
            }

            if (MapType == MapType.AnnoChinaSatellite)
            {
                // The language value and the shifted x and y go into the query string, and zoom
                // goes into z.
                return string.Format("https://webst04.is.autonavi.com/appmaptile?style=8&ltype=11&lang={0}&size=1&scale=1&z={3}&x={1}&y={2}",
                    lang, x, y, zoom);
            }

            return string.Format(gMapUrlFormat, c, y, x, zoom);
        }
        #endregion
    }
}
