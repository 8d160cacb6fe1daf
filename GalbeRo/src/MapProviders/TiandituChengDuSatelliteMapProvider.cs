/*
 * Fetches annotation tiles for one city and switches to a second tile server above zoom 8. The
 * projection comes from the base class, the static constructor creates the only instance, and the
 * overlay list holds just this provider, built once and reused.
 */
using System;
using GalbeRo.Projections;
namespace GalbeRo.MapProviders
{
    public class TiandituChengDuSatelliteMapProvider : TiandituProviderBase4326
    {
        public static readonly TiandituChengDuSatelliteMapProvider Instance;

        public static string UrlFormat = "http://www.cdgis.gov.cn/cgi-bin/herenMap-mapserv.exe?mapType=hyb&statu=cdgis&x={1}&y={2}&z={0}";
        public static string SecureUrlFormat1 = "http://t{3}.chengdu.tianditu.com/DataServer?T=cva_w&x={1}&y={2}&l={0}";
        private readonly Guid id = new Guid("0AC4A3C5-E2E4-4eb1-9EF8-9AD74BD0E769");
        private readonly string name = "天地图成都地图卫片注记";
        private readonly string cnName = "天地图成都卫片注记";
        private GalbeRoProvider[] overlays;

        static TiandituChengDuSatelliteMapProvider()
        {
            Instance = new TiandituChengDuSatelliteMapProvider();          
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
                    overlays = new GalbeRoProvider[] { this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // This URL is used for zoom 8 and below. Its query names only {0} to {2}, so the host
            // number argument is ignored here.
            string url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            // Example: zoom 9 uses the alternate template with the host number in {3}, while zoom
            // 8 keeps the first URL.
            if (zoom >8)
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            return GetTileImageUsingHttp(url, "");
        }
    }
}
