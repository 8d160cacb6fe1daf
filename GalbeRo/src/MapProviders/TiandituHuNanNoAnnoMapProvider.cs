/*
 * Tile provider on TiandituProviderBase4326, exposed as the singleton Instance. It draws alone,
 * with its cached overlay list holding only itself, and IsEmptyAreaNotReturnData reports true.
 * GetTileImage splits zoom into three bands, each with its own template, and fetches the built URL
 * over HTTP.
 */
using System;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图-XXX图层
    /// </summary>
    public class TiandituHuNanNoAnnoMapProvider : TiandituProviderBase4326
    {
        public static readonly TiandituHuNanNoAnnoMapProvider Instance = new TiandituHuNanNoAnnoMapProvider();
        public static string UrlFormat = "{0}/{1}/{2}.jpg";
        public static string SecureUrlFormat1 = "{0}/{1}/{2}/{3}.png";
        public static string SecureUrlFormat2 = "{0}/{1}/{2}/{3}.png";

        readonly System.Guid id = new System.Guid("869A6BF0-FFBB-4F62-BFF2-3692958B774F");
        readonly string name = "TiandituHunanmap";
        readonly string cnName = "天地图导航电子";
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
                    overlays = new GalbeRoProvider[] { this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;
          
            // Zoom 18 and up passes the zoom unchanged into SecureUrlFormat2, with the server
            // number as {3}.
            if (zoom >= 18)
            {              
                url = string.Format(SecureUrlFormat2, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            else if (zoom >= 7)
            {
                // From 7 to 17 the requested level is one less than the zoom, so zoom 10 at X=800,
                // Y=300 builds 9/800/300/n.png. This makes zoom 17 request level 17 under the
                // other template's band edge only at 18.
                url = string.Format(SecureUrlFormat1, zoom - 1, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            else
            {
                // Below zoom 7 the .jpg template is used with the zoom unchanged, and it has no
                // slot for the server number.
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
           
            return GetTileImageUsingHttp(url, "");
        }
        #endregion
    }
}
