/*
 * Fetches imagery tiles from the img_w WMTS layer (TILEMATRIXSET=w) for this hybrid provider and
 * lists the HaiNan satellite provider ahead of it in Overlays. The static constructor fills two
 * templates, one on a host numbered by CurrentId and one on a fixed t3 host, and then creates the
 * shared Instance. GetTileImage picks the template by zoom, and Overlays builds its two-element
 * array on the first read and returns that same array afterwards.
 */
using GalbeRo;
using GalbeRo.Projections;
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 海南省天地图电子地图（WGS84经纬度）
    /// </summary>
    public class TiandituHaiNanHybridMapProvider : TiandituProviderBase4326
    {
        public static readonly TiandituHaiNanHybridMapProvider Instance;

        public static string UrlFormat;
        public static string SecureUrlFormat1;

        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        private GalbeRoProvider[] overlays;


        static TiandituHaiNanHybridMapProvider()
        {
            UrlFormat = "http://t" + CurrentId
                + ".tianditu.cn/img_w/wmts?" +
                   "SERVICE=WMTS" + "&REQUEST=GetTile" + "&Version=1.0.0"
                + "&LAYER=img" + "&STYLE=default"
                + "&TILEMATRIXSET=w"
                + "&TILEMATRIX={0}&TILEROW={2}&TILECOL={1}";

            SecureUrlFormat1 = "http://t3.tianditu.com/img_w/wmts?" +
                "SERVICE=WMTS" + "&REQUEST=GetTile" + "&Version=1.0.0"
                + "&LAYER=img" + "&STYLE=default"
                + "&TILEMATRIXSET=w"
                + "&TILEMATRIX={0}&TILEROW={2}&TILECOL={1}";

            Instance = new TiandituHaiNanHybridMapProvider();
        }

        public override Guid Id
        {
            get
            {
                return id;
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

        public override bool IsEmptyAreaNotReturnData
        {
            get
            {
                return true;
            }
        }

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // The satellite provider comes first and this provider second; later reads
                    // skip this block because the field is no longer null.
                    overlays = new GalbeRoProvider[] 
                    { 
                        //新增卫星图
                        TiandituHaiNanSatelliteMapProvider.Instance,
                        this
                    };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // This local has the same name as the static field it formats, so the first branch
            // must qualify the field with the class name.
            string UrlFormat = null;
            // Below zoom 12 the CurrentId host is used, and zoom 12 and above go to the t3 host.
            // Neither branch shifts the level, so zoom 12 at X=7, Y=3 gives an address ending in
            // TILEMATRIX=12&TILEROW=3&TILECOL=7.
            if (zoom < 12)
            {
                UrlFormat = string.Format(TiandituHaiNanHybridMapProvider.UrlFormat,
                    zoom, pos.X, pos.Y,
                    GetServerNum(pos, 7));
            }
            else
            {
                UrlFormat = string.Format(SecureUrlFormat1,
                    zoom, pos.X, pos.Y);
            }

            return GetTileImageUsingHttp(UrlFormat, "");
        }
    }
}
