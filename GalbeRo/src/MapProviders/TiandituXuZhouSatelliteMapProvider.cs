/*
 * Fetches Tianditu WMTS satellite imagery (layer img, matrix set c) for Xuzhou and reports the
 * WGS84 projection for it. GetTileImage chooses one of three hosts by zoom, fills in zoom, column
 * and row, and downloads the tile over HTTP. The shared Instance is built by the static
 * constructor. Overlays holds only this provider and is created on first read.
 */
using System;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图徐州卫星地图
    /// </summary>
    public class TiandiTuXuZhouSatelliteMapProvider : GalbeRoProvider
    {
        public static readonly TiandiTuXuZhouSatelliteMapProvider Instance;

        // http://t8.tianditu.com/img_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=img&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&TILECOL=12877&TILEROW=13534&TILEMATRIX=15
        public static string UrlFormat = "http://t1.tianditu.com/img_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=img&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}";
        /// <summary>
        /// As in UrlFormat, {0} is zoom, {1} is pos.X as TILECOL and {2} is pos.Y as TILEROW. The
        /// three templates differ only in host (t1, t0, t9), and as writable static fields they can
        /// be repointed at runtime.
        /// </summary>
        public static string SecureUrlFormat1 = "http://t0.tianditu.com/img_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=img&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}";
       // http://t9.tianditu.com/img_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=img&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&TILECOL=3438&TILEROW=6797&TILEMATRIX=14
        public static string SecureUrlFormat2 = "http://t9.tianditu.com/img_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=img&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}";
       
        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;

        private GalbeRoProvider[] overlays;

        static TiandiTuXuZhouSatelliteMapProvider()
        {
            Instance = new TiandiTuXuZhouSatelliteMapProvider();
        }

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        public override PureProjection Projection
        {
            get
            {
                return WGS84Projection.Instance;
            }
        }

        public override string Name
        {
            get
            {
                return name;
            }
        }

        public override string  CnName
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
                    // Only this provider is listed, so no companion layer is added beneath it.
                    overlays = new[] { this };
                }
                return overlays;
            }
        }


        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));

            // Zoom 15 to 17 goes to t0, zoom 18 or more to t9, and everything below 15 stays on
            // t1. For example, zoom 14 with pos (3438, 6797) gives
            // TILECOL=3438&TILEROW=6797&TILEMATRIX=14 on t1.
            if (zoom >= 15 && zoom <= 17)
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            }
            else if (zoom >= 18)
            {
                url = string.Format(SecureUrlFormat2, zoom, pos.X, pos.Y);
            }

            return GetTileImageUsingHttp(url, "");
        }
    }
}
