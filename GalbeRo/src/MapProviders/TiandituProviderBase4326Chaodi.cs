/*
 * Defines two Sichuan tile providers on the 4326 base, a satellite layer and a label layer. Each
 * is a shared singleton whose static constructor sets its URL templates before creating Instance.
 * Both pick a template by zoom and put the zoom into {0}, the tile X into {1} and the tile Y into
 * {2}. For the low-zoom template they also put GetServerNum(pos, 7) into type={3}, then fetch the
 * tile over HTTP.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class TiandituSiChuanSatelliteMapProvider : TiandituProviderBase4326
    {
        public static readonly TiandituSiChuanSatelliteMapProvider Instance;
        public static string UrlFormat;

        public static string SecureUrlFormat1;

        readonly Guid id;
        readonly string name;
        readonly string cnName;

        GalbeRoProvider[] overlays;

        static TiandituSiChuanSatelliteMapProvider()
        {
            UrlFormat = @"https://203.0.113.20/mapOnlineservice.ashx?tilex={1}&tiley={2}&z={0}&type={3}";

            SecureUrlFormat1 = @"https://10.0.0.6:8000/scdyxx/uImHyb9noB/wJ12HrN67eQcc09d66?tilex={1}&tiley={2}&z={0}";
            Instance = new TiandituSiChuanSatelliteMapProvider();
        }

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
                    // Built on first read and kept, holding only this provider.
                    overlays = new GalbeRoProvider[] { this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url; 
            // Every zoom above 2 goes to SecureUrlFormat1, and zooms 0 to 2 use UrlFormat with a
            // server number. So zoom 2 takes UrlFormat and zoom 3 takes the secure template.
            if (zoom > 2)
            { 
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            }
            else
            { 
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            return GetTileImageUsingHttp(url, "");
        }
    }

    /// <summary>
    /// 四川省地图标注
    /// </summary>
    public class TiandituSiChuanMapProvider : TiandituProviderBase4326
    {
        /// <summary>
        /// Shared instance, assigned last in the static constructor once both templates are set.
        /// </summary>
        public static readonly TiandituSiChuanMapProvider Instance;

        public static string UrlFormat;

        public static string SecureUrlFormat1;

        readonly Guid id;
        readonly string name;
        readonly string cnName;

        GalbeRoProvider[] overlays;

        static TiandituSiChuanMapProvider()
        {
            UrlFormat = @"https://203.0.113.30/PlatformServer/Map/GetMapTile?tilex={1}&tiley={2}&z={0}&style=cva&type={3}";
            SecureUrlFormat1 = @"https://10.0.0.6:8000/PlatformServer/Map/GetMapTile?tilex={1}&tiley={2}&z={0}";
            Instance = new TiandituSiChuanMapProvider();
        }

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

        public override bool IsEmptyAreaNotReturnData
        {
            get { return true; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // Created on first access and reused afterwards, containing only this
                    // provider.
                    overlays = new GalbeRoProvider[] { this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url; 
            // The split sits at zoom 5 here rather than 2. Zooms up to 5 use UrlFormat with type
            // set from GetServerNum(pos, 7), and zoom 6 and above use SecureUrlFormat1.
            if (zoom <= 5)
            {
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            else
            { 
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            }
            return GetTileImageUsingHttp(url, "");
        }
    }
}
