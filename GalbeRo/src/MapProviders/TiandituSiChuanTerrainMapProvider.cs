/*
 * Provides tiles for one terrain layer by extending TiandituProviderBase4326, with a singleton
 * created in the static constructor. Two format strings are decoded from byte arrays at type
 * initialisation. GetTileImage uses the first for every non-negative zoom and the second
 * otherwise, then hands the URL to the inherited HTTP loader. Identity comes from a fixed Guid and
 * two names, and the overlay list holds only this provider.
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
    /// 国家地理信息地图供应者(地形)
    /// </summary>
    public class TiandituSiChuanTerrainMapProvider : TiandituProviderBase4326
    {
        public static readonly TiandituSiChuanTerrainMapProvider Instance;

        /// <summary>
        /// Decoded with Encoding.Default, so the resulting text depends on the runtime's default
        /// encoding. Both strings are public and writable, and each tile request reads their
        /// current value.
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
61,99,105,97,95,116,101,114,114,97,105,110,38,84,73,76,69,77,65,84,82,73,88,83,69,
84,61,69,80,83,71,50,48,48,48,38,84,73,76,69,77,82,79,87,61,37,100,38,84,73,76,69,
77,67,79,76,61,37,100,38,84,73,76,69,77,77,65,84,82,73,88,61,37,100,38,70,79,82,77,
65,84,61,105,109,97,103,101,37,50,72,112,110,103,38,83,84,89,76,69,61,100,101,102,
97,117,108,116,
});

        /// <summary>
        /// Constant identifier reported by Id; changing it gives the provider a new identity.
        /// </summary>
        readonly Guid id = new Guid("a0ca6bd3-5bc7-485c-bffe-dbe4d3c2bfac");
        readonly string name = "TianDiTu SiChuan Terrain";
        readonly string cnName = "天地图-四川地形";

        private GalbeRoProvider[] overlays;

        /// <summary>
        /// Runs after the static field initialisers, so both format strings are ready before
        /// Instance exists.
        /// </summary>
        static TiandituSiChuanTerrainMapProvider()
        {
            Instance = new TiandituSiChuanTerrainMapProvider();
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
                // Lazily created once and cached; it contains just this provider.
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
            // Every zoom of 0 or more uses SecureUrlFormat1 with zoom, X and Y. Only a negative
            // zoom reaches UrlFormat with the extra GetServerNum(pos, 7) value. For example, zoom
            // 0 and zoom 18 both take the first branch.
            if (zoom >= 0)
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            }
            else
            {
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            // The formatted URL is fetched through the inherited HTTP loader, and that result is
            // returned directly.
            return GetTileImageUsingHttp(url, "");
        }
        #endregion


    }
}
