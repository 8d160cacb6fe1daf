/*
 * Provides a satellite tile layer that lists only itself as overlay and leaves its projection to
 * the 4326 base class. GetTileImage fills one of two public static templates with the zoom, tile X
 * and tile Y, then downloads the tile over HTTP.
 */
using System;
using System.Linq;

using GalbeRo.Projections;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图供应商 
    /// </summary>
    public class TiandituGuangDongSatelliteMapProvider : TiandituProviderBase4326
    {
        public static readonly TiandituGuangDongSatelliteMapProvider Instance;

        /// <summary>
        /// 卫星影像地址
        /// </summary>
        public static string UrlFormat;
        public static string SecureUrlFormat1;

        readonly Guid id;
        readonly string name;
        readonly string cnName;

        static TiandituGuangDongSatelliteMapProvider()
        {
            // Placeholders: {0} is the zoom, {1} is x and {2} is y; the template has no {3}, so
            // the server number passed in GetTileImage is not used.
            UrlFormat = "http://mapservice.gtimg.com/maptilesv2/?mapstyle=white&x={1}&y={2}&z={0}&from=sp.lpmtsp&datatype=sat";

            SecureUrlFormat1 = "http://mapservice.gtimg.com/maptilesv2/?mapstyle=white&x={1}&y={2}&z={0}&from=sp.lpmtsp&datatype=sat";

            Instance = new TiandituGuangDongSatelliteMapProvider();
        }

        GalbeRoProvider[] overlays;

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return name; }
        }

        public override string CnName
        {
            get { return cnName; }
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
            url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));

            // From zoom 7 up, the URL is rebuilt from SecureUrlFormat1; the two templates hold the
            // same text, so the result differs only if one of the public fields is reassigned.
            if (zoom >= 7)
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            }

            return GetTileImageUsingHttp(url, "");
        }
    }
}
