/*
 * Hybrid annotation provider built on TiandituProviderBase4326 and exposed as the singleton
 * Instance. Its overlay list pairs the BeiJing satellite provider with itself, with the satellite
 * listed first. GetTileImage builds the tile URL from one of two templates, split at zoom 15, and
 * fetches it over HTTP.
 */
using System;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图-XX图层
    /// </summary>
    public class TiandituBeiJingHybridMapProvider : TiandituProviderBase4326
    {
        public static readonly TiandituBeiJingHybridMapProvider Instance = new TiandituBeiJingHybridMapProvider();
        public static string UrlFormat = "{0}/{1}/{2}.png";
        public static string SecureUrlFormat1 = "{0}/{1}/{2}/{3}.png";
        readonly System.Guid id = new System.Guid("0B706377-4D24-4A3B-9C31-CB4B46838863");
        readonly string name = "TiandituHybrid";
        readonly string cnName = "天地图混合标注";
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
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // The satellite provider comes before this provider in the array, and the list
                    // is built once and reused.
                    overlays = new GalbeRoProvider[] { TiandituBeiJingSatelliteMapProvider.Instance, this };
                }
                return overlays;
            }
        }
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;
            // Zoom 15 and above adds the server number as a fourth path segment, so zoom 15 gives
            // 15/X/Y/n.png. Zoom 14 gives 14/X/Y.png, and the server number goes unused.
            if (zoom >= 15)
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            else 
            {
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            return GetTileImageUsingHttp(url, "");
        }
        #endregion
    }
}
