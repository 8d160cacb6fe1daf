/*
 * Serves raster tiles for a hybrid map in the WGS84 projection by turning a tile position and zoom
 * level into a Tianditu WMTS GetTile address and fetching it over HTTP. The static constructor
 * fills the three address templates once and only then creates the shared Instance, so the
 * templates are set before that instance exists. GetTileImage chooses a template by zoom band, and
 * Overlays pairs the Suining satellite provider with this one in an array that is built lazily.
 */
using GalbeRo;
using GalbeRo.Projections;
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 遂宁市天地图混合地图（WGS84经纬度）
    /// </summary>
    public class TiandiTuSuiNingHybridMapProvider : GalbeRoProvider
    {
        /// <summary>
        /// Single shared instance, assigned as the last step of the static constructor.
        /// </summary>
        public static readonly TiandiTuSuiNingHybridMapProvider Instance;

        /// <summary>
        /// All three templates take zoom as {0}, the column (pos.X) as {1} and the row (pos.Y) as
        /// {2}, and the query puts {2} in TILEROW and {1} in TILECOL.
        /// </summary>
        public static string UrlFormat;
        public static string SecureUrlFormat1;
        public static string SecureUrlFormat2;

        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        /// <summary>
        /// Cache for Overlays; it stays null until the first read fills it.
        /// </summary>
        private GalbeRoProvider[] overlays;


        static TiandiTuSuiNingHybridMapProvider()
        {
            UrlFormat = "http://t" + CurrentId
                + ".tianditu.cn/vec_c/wmts?SERVICE=WMTS" +
                    "&REQUEST=GetTile" +
                    "&Version=1.0.0" +
                    "&LAYER=vec" +
                    "&STYLE=default" +
                    "&TILEMATRIXSET=c" +
                    "&TILEMATRIX={0}&TILEROW={2}&TILECOL={1}";

            SecureUrlFormat1 = "http://t8.tianditu.cn/cva_c/wmts?SERVICE=WMTS" +
                "&REQUEST=GetTile" +
                "&Version=1.0.0" +
                "&LAYER=cva" +
                "&STYLE=default" +
                "&TILEMATRIXSET=c" +
                "&TILEMATRIX={0}&TILEROW={2}&TILECOL={1}";

            SecureUrlFormat2 = "http://t9.tianditu.cn/cva_c/wmts?SERVICE=WMTS" +
                "&REQUEST=GetTile" +
                "&Version=1.0.0" +
                "&LAYER=cva" +
                "&STYLE=default" +
                "&TILEMATRIXSET=c" +
                "&TILEMATRIX={0}&TILEROW={2}&TILECOL={1}";

            Instance = new TiandiTuSuiNingHybridMapProvider();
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
            get { return name; }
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
                    // The satellite provider comes first and this provider second; later reads
                    // return this same array.
                    overlays = new GalbeRoProvider[] { 
						TiandiTuSuiNingSatelliteMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string image = null;

            // Zoom 15 to 17 uses the t8 cva template, 18 and above uses the t9 one, and anything
            // below 15, including negative values, uses the vec template whose host number comes
            // from CurrentId. For zoom 16 at X=100, Y=50 the address ends in
            // TILEMATRIX=16&TILEROW=50&TILECOL=100.
            if (zoom >= 15 && zoom <= 17)
            {
                image = string.Format(SecureUrlFormat1,
                    zoom, pos.X, pos.Y);
            }
            else if (zoom >= 18)
            {
                image = string.Format(SecureUrlFormat2,
                   zoom, pos.X, pos.Y);
            }
            else
            {
                image = string.Format(UrlFormat,
                zoom, pos.X, pos.Y,
                GetServerNum(pos, 7));
            }

            return GetTileImageUsingHttp(image, "");
        }
    }
}
