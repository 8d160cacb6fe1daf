/*
 * Serves tiles for one imagery layer through TiandituProviderBase4326 as a shared singleton. Three
 * format strings are decoded from byte arrays at type initialisation. GetTileImage splits the zoom
 * range into three bands, one per string, and adjusts the zoom for the middle band before
 * formatting. The URL is passed to the inherited HTTP loader. IsEmptyAreaNotReturnData is not
 * overridden here, so the base class value applies.
 */
using System;
using System.Text;
using GalbeRo.Projections;
using GalbeRo;
using System.Data.SQLite;
using System.Xml.Linq;
using System.Drawing.Imaging;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 国家地理信息地图供应者(影像)
    /// </summary>
    public class TiandituHuNanSatelliteMapProvider : TiandituProviderBase4326
    {
        public static readonly TiandituHuNanSatelliteMapProvider Instance;

        /// <summary>
        /// Decoded with Encoding.Default, so the text follows the runtime's default encoding. Like
        /// the two strings below, it is public and writable, and GetTileImage reads the current
        /// value on each call.
        /// </summary>
        public static string UrlFormat = Encoding.Default.GetString(new byte[]
        {
232,175,183,230,177,130,228,186,186,
});

        public static string SecureUrlFormat1 = Encoding.Default.GetString(new byte[]
        {
230,142,135,231,164,186,229,145,152,32,105,109,97,103,101,47,119,109,116,115,47,110,
105,115,105,111,110,47,69,80,89,71,69,83,94,50,48,48,48,47,83,101,114,118,101,114,
47,91,108,97,121,101,114,95,105,100,93,47,119,109,116,115,63,83,69,82,86,73,67,69,
61,87,77,84,83,38,82,69,81,85,69,83,84,61,71,101,116,84,105,108,101,38,86,69,82,83,
73,79,78,61,49,46,48,46,48,38,76,65,89,69,82,61,104,110,95,105,109,97,103,101,112,
97,116,99,104,37,50,66,116,101,114,114,97,105,110,37,50,66,104,110,97,110,95,105,
109,97,103,101,112,97,116,99,104,38,83,84,89,76,69,61,110,111,114,109,97,108,38,84,
73,76,69,65,84,82,73,88,83,69,84,61,49,48,38,84,73,76,69,77,72,73,71,72,84,61,50,50,
50,38,84,73,76,69,77,87,73,68,84,72,61,50,50,50,38,70,79,82,77,65,84,61,105,109,97,
103,101,37,50,72,112,110,103,38,83,84,89,76,69,61,100,101,102,97,117,108,116
});

        public static string SecureUrlFormat2 = Encoding.Default.GetString(new byte[]
        {
230,142,135,231,164,186,229,145,152,
32,105,109,97,103,101,47,119,109,116,115,47,105,109,97,103,101,47,71,71,69,68,69,
83,94,50,48,48,48,47,83,101,114,118,101,114,47,91,108,97,121,101,114,95,105,100,93,
47,119,109,116,115,63,83,69,82,86,73,67,69,61,87,77,84,83,38,82,69,81,85,69,83,84,
61,71,101,116,84,105,108,101,38,86,69,82,83,73,79,78,61,49,46,48,46,48,38,76,65,89,
69,82,61,104,110,95,104,101,105,103,104,116,37,50,66,104,110,95,105,109,97,103,101,
112,97,116,99,104,38,83,84,89,76,69,61,100,101,102,97,117,108,116,38,84,73,76,69,
77,77,65,84,82,73,88,83,69,84,61,49,56,38,84,73,76,69,77,67,79,76,61,37,100,38,84,
73,76,69,77,82,79,87,61,37,100,38,84,73,76,69,77,77,65,84,82,73,88,61,37,100,38,70,
79,82,77,65,84,61,105,109,103,46,112,110,103
});

        /// <summary>
        /// Fixed Guid returned by Id; it is identical on every run, so altering it changes how the
        /// provider is identified.
        /// </summary>
        readonly Guid id = new Guid("0cddfc6c-d80b-4409-a4cf-243123dbecbe");
        readonly string name = "TianDiTu HuNan Satellite";
        readonly string cnName = "天地图-湖南影像";



        private GalbeRoProvider[] overlays;

        /// <summary>
        /// Static field initialisers, including all three format strings, complete before this body
        /// creates the single instance.
        /// </summary>
        static TiandituHuNanSatelliteMapProvider()
        {
            Instance = new TiandituHuNanSatelliteMapProvider();
        }

        #region GalbeRoProvider Members

        public override Guid Id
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
                // Built on first access and then returned from the field; the array's only element
                // is this provider.
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[]
                    {
                        this,
                    };
                }

                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {           

            string url;
            // Any zoom below 15, including negative values, uses UrlFormat with zoom, X, Y and
            // GetServerNum(pos, 7). The else branch therefore handles only 15 and above.
            if (zoom < 15)
            {
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            else
            {
                // Zoom 15 to 17 pass zoom - 1 to SecureUrlFormat1, so zoom 15 requests level 14
                // and zoom 17 requests level 16. Zoom 18 and higher use SecureUrlFormat2 with the
                // zoom unchanged.
                if (zoom >= 15 && zoom < 18)
                {
                    url = string.Format(SecureUrlFormat1, zoom - 1, pos.X, pos.Y);
                }
                else
                {
                    url = string.Format(SecureUrlFormat2, zoom, pos.X, pos.Y);
                }
            }

            // Whichever URL was built is fetched by the inherited HTTP loader, and its image is
            // returned as is.
            return GetTileImageUsingHttp(url, "");
        }
        #endregion


    }
}
