/*
 * ChengDu hybrid annotation provider on TiandituProviderBase4326, exposed as the singleton
 * Instance. Overlays pairs the ChengDu satellite provider, listed first, with itself, and is built
 * once and then cached. IsEmptyAreaNotReturnData reports true. GetTileImage picks a URL template
 * with a split at zoom 8 and fetches the tile over HTTP.
 */
using System;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图-XX图层
    /// </summary>
    public class TiandituChengDuHybridMapProvider : TiandituProviderBase4326
    {
        public static readonly TiandituChengDuHybridMapProvider Instance = new TiandituChengDuHybridMapProvider();
        public static string UrlFormat = "chengmap_{0}/{1}/{2}.png";
        public static string SecureUrlFormat1 = "{0}/{1}/{2}/{3}.png";
        readonly System.Guid id = new System.Guid("4C4F023B-0829-480E-8A15-36B2AC35E827");
        readonly string name = "TiandituChengDuHybrid";
        readonly string cnName = "天地图成都混合标注";
        private GalbeRoProvider[] overlays = null;
        #region override
        public override System.Guid Id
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
            //欠缺数据的地区会无返回，而不是返回空瓦片
            get { return true; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] { TiandituChengDuSatelliteMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;
             // Zoom 8 and below uses the prefixed UrlFormat, so zoom 8 at X=200, Y=40 gives
             // chengmap_8/200/40.png and the server number is ignored. Zoom 9 and up gives
             // 9/X/Y/n.png, with n taken from GetServerNum(pos, 7).
             if (zoom <= 8)
             {
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
             }
             else
             {
                 // SecureUrlFormat1 has no prefix, so the zoom segment is the bare number from
                 // level 9 on.
                 url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
             }
            return GetTileImageUsingHttp(url, "");
        }
        #endregion
    }
}
