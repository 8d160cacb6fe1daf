/*
 * Fetches Tianditu WMTS annotation tiles (layer cva, matrix set c) for Xuzhou in the Jiangsu
 * projection, and lists a companion Xuzhou provider together with itself as overlays. GetTileImage
 * chooses one of three URL templates by zoom, fills in zoom, column and row, and downloads the
 * tile over HTTP. The single shared Instance is built by the static constructor. The overlay array
 * is built on first read and then reused.
 */
using System;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图徐州卫星 + 标注
    /// </summary>
    public class TiandiTuXuZhouMapProviderWithAnno : GalbeRoProvider
    {
        public static readonly TiandiTuXuZhouMapProviderWithAnno Instance;

        // http://t8.tianditu.com/cva_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=cva&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&TILECOL=12877&TILEROW=13534&TILEMATRIX=15
        public static string UrlFormat = "http://t3.tianditu.com/cva_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=cva&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}";
        /// <summary>
        /// Each template takes zoom as {0}, pos.X as TILECOL {1} and pos.Y as TILEROW {2}, and the
        /// three differ only in host. These are writable static fields, so reassigning one changes
        /// every later request in its zoom band.
        /// </summary>
        public static string SecureUrlFormat1 = "http://t0.tianditu.com/cva_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=cva&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}";
        public static string SecureUrlFormat2 = "http://t2.tianditu.com/cva_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=cva&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}";

        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        private GalbeRoProvider[] overlays;

        static TiandiTuXuZhouMapProviderWithAnno()
        {
            Instance = new TiandiTuXuZhouMapProviderWithAnno();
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
                return TiandituJiangsuProjection.Instance;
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
                    // TiandiTuXuZhouMapProvider.Instance comes first and this annotation provider
                    // second, so the array always has exactly these two entries.
                    overlays = new GalbeRoProvider[] {
		            TiandiTuXuZhouMapProvider.Instance,
					this };
                }
                return overlays;
            }
        }


        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));

            // Zoom 15 to 17 uses host t0, zoom 18 or more uses t2, and any other zoom keeps t3.
            // For example, zoom 16 with pos (12877, 13534) gives
            // TILECOL=12877&TILEROW=13534&TILEMATRIX=16 on t0.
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
