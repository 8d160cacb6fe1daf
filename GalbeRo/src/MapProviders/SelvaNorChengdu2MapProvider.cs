/*
 * Supplies Chengdu city tiles. The static constructor creates the one shared Instance, and
 * GetTileImage downloads the address built by MakeTileImageUrl with the base class's RefererUrl.
 * MakeTileImageUrl computes shifted tile coordinates and chooses its result by the inherited
 * MapType.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class SelvaNorChengdu2MapProvider : SelvaNor3DMapProviderBase
    {
        public static readonly SelvaNorChengdu2MapProvider Instance;

        private readonly Guid _id = new Guid("1204B1BD-A967-4A11-ACA6-D2E654FF13A3");
        readonly string gMapUrlFormat = "http://203.0.113.10:9090/eduSDK";
        readonly string sMapUrlFormat = "http://203.0.113.10:9090/eduSDK";

        static SelvaNorChengdu2MapProvider()
        {
            Instance = new SelvaNorChengdu2MapProvider();
        }

        #region MapProviderBase Members

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return "SelvaNor China Chengdu"; }
        }

        public override string CnName
        {
            get { return "E都市-成都"; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = MakeTileImageUrl(pos, zoom, e2Language.Language);

            return MyImage.FromUrl(url, this.RefererUrl);
        }

        string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            // c = 2^(zoom-1) and y0 = c / 2. With zoom 5, c = 16 and y0 = 8.
            long c = (long)1 << (zoom - 1);
            int y0 = (int)c >> 1;
            // Both coordinates lose y0. At zoom 5, pos (10, 9) becomes x = 2 and y = 1.
            long x = (long)(pos.X - y0), y = (long)(pos.Y - y0);
            string lang = e2Language.AllProperty[e2Language.Index];
            if (MapType == MapType.DelChinaSatellite)
            {
                return string.Format(sMapUrlFormat, c, y, x, zoom);
            }

            // Only the annotation type uses lang, read from e2Language.AllProperty at
            // e2Language.Index.
            if (MapType == MapType.AnnoChinaSatellite)
            {
                return string.Format("https://webst04.is.autonavi.com/appmaptile?style=8&ltype=11&lang={0}&size=1&scale=1&z={3}&x={1}&y={2}",
                    lang, x, y, zoom);
            }

            return string.Format(gMapUrlFormat, c, y, x, zoom);
        }
        #endregion
    }
}
