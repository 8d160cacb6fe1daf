/*
 * Fetches Heilongjiang vector tiles without annotation from the vec_c DataServer layer. Because
 * the parameterless constructor is private, other classes reach it through the shared Instance.
 * GetTileImage only chooses between the fixed t0 host and a numbered host, and it sends the same
 * layer, zoom and tile coordinates either way.
 */
using GalbeRo.Projections;
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图-黑龙江
    /// </summary>
    public class TiandituHeilongjiangWithoutAnnoMapProvider : TiandituProviderBase4326
    {
        public static string UrlFormat = "http://t0.tianditu.com/DataServer?T=vec_c&x={1}&y={2}&l={0}";
        /// <summary>
        /// {3} is filled with the result of GetServerNum called with 7, which gives hosts of the
        /// form t followed by that number.
        /// </summary>
        public static string SecureUrlFormat1 = "http://t{3}.tianditu.com/DataServer?T=vec_c&x={1}&y={2}&l={0}";

        public static readonly TiandituHeilongjiangWithoutAnnoMapProvider Instance;

        static TiandituHeilongjiangWithoutAnnoMapProvider()
        {
            Instance = new TiandituHeilongjiangWithoutAnnoMapProvider();
        }

        /// <summary>
        /// 构造
        /// </summary>
        TiandituHeilongjiangWithoutAnnoMapProvider()
        { }

        readonly Guid id = new Guid("F65E331F-A40B-4cd9-966B-69ED55DB117D");
        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        readonly string name = "TiandituHeilongjiangWithoutAnnotation";
        public override string Name
        {
            get
            {
                return name;
            }
        }

        readonly string cnName = "天地图-黑龙江(无注记)";
        public override string CnName
        {
            get
            {
                return cnName;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;

            if (SecureProtocol)
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y, GalbeRoProvider.GetServerNum(pos, 7));
            }
            else
            {
                // Without the secure flag, only zooms 6, 7 and 8 use the numbered host. Zoom 5 or
                // zoom 9, for example, goes to t0 because UrlFormat has no {3} slot.
                if (zoom >= 6 && zoom <= 8)
                {
                    url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y, GalbeRoProvider.GetServerNum(pos, 7));
                }
                else
                {
                    url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GalbeRoProvider.GetServerNum(pos, 7));
                }
            }

            return GetTileImageUsingHttp(url, "");
        }
    }
}
