/*
 * Supplies tiles for one layer by extending TiandituProviderBase4326, published as a singleton
 * created in the static constructor. Two format strings are decoded from byte arrays at type
 * initialisation. GetTileImage chooses between them by zoom and passes the formatted URL to the
 * inherited HTTP loader. Identity comes from a fixed Guid and two names, and the overlay list
 * contains just this provider.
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
    /// 国家地理信息地图供应者(成都)
    /// </summary>
    public class TiandituChengDuMapProvider : TiandituProviderBase4326
    {
        public static readonly TiandituChengDuMapProvider Instance;

        /// <summary>
        /// Both format strings are decoded with Encoding.Default, so their text depends on the
        /// runtime's default encoding. They are public and writable, and each GetTileImage call
        /// reads whatever value they hold at that moment.
        /// </summary>
        public static string UrlFormat = Encoding.Default.GetString(new byte[]
        {
232,175,183,230,177,130,228,186,186
});
        public static string SecureUrlFormat1 = Encoding.Default.GetString(new byte[]
        {
230,142,135,231,164,186,229,145,152,
32,105,109,97,103,101,47,119,109,116,115,47,103,109,97,112,47,69,80,83,71,69,83,94,
50,48,48,48,47,83,101,114,118,101,114,47,91,108,97,121,101,114,95,105,100,93,47,119,
109,116,115,63,83,69,82,86,73,67,69,61,87,77,84,83,38,82,69,81,85,69,83,84,61,71,
101,116,84,105,108,101,38,86,69,82,83,73,79,78,61,49,46,48,46,48,38,76,65,89,69,82,
61,99,105,97,95,115,99,101,110,101,115,38,83,84,89,76,69,61,100,101,102,97,117,108,
116,38,84,73,76,69,77,77,65,84,82,73,88,83,69,84,61,49,56,38,84,73,76,69,77,67,79,
76,61,37,100,38,84,73,76,69,77,82,79,87,61,37,100,38,84,73,76,69,77,77,65,84,82,73,
88,61,37,100,38,70,79,82,77,65,84,61,105,109,97,103,101,37,50,72,112,110,103
});

        /// <summary>
        /// Constant identifier reported through Id; keep it stable so the provider keeps the same
        /// identity.
        /// </summary>
        readonly Guid id = new Guid("e682b4c8-e6e0-4aad-9bb2-8bd3e01fe382");
        readonly string name = "TianDiTu ChengDu";
        readonly string cnName = "天地图-成都";

      

        private GalbeRoProvider[] overlays;

        /// <summary>
        /// Runs after the static field initialisers, so the format strings exist before Instance is
        /// built.
        /// </summary>
        static TiandituChengDuMapProvider()
        {
            Instance = new TiandituChengDuMapProvider();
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
                // Created lazily on the first read and cached in the field; it contains only this
                // provider.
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
            // Zooms above 8 take SecureUrlFormat1 with zoom, X and Y. Zoom 8 and below, including
            // 0, take UrlFormat plus GetServerNum(pos, 7). For example, zoom 9 goes to the first
            // branch and zoom 8 to the second.
            if (zoom > 8)
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            }
            else
            {
                // string.Format ignores arguments the format does not reference, so the server
                // number only has an effect if UrlFormat uses index 3.
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            return GetTileImageUsingHttp(url, "");
        }
        #endregion


    }
}
