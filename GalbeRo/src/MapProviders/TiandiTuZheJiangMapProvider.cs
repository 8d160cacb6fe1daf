/*
 * Builds tile requests for one map layer in the WGS84 projection and exposes them through a shared
 * singleton. Two format strings are decoded from byte arrays when the type is initialised.
 * GetTileImage picks one of them by zoom level and fills it with the zoom and tile coordinates. It
 * then hands the URL to the inherited HTTP tile loader. The provider lists itself as its only
 * overlay.
 */
using System;
using System.Text;
using GalbeRo.Projections;
using GalbeRo;
using System.Data.SQLite;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 国家地理信息地图供应者(矢量)
    /// </summary>
    public class TiandiTuZheJiangMapProvider : GalbeRoProvider
    {
        public static readonly TiandiTuZheJiangMapProvider Instance;

        /// <summary>
        /// Decoded with Encoding.Default, so the resulting text follows the runtime's default
        /// encoding. The field is public, static and not readonly, so other code can replace it,
        /// and GetTileImage reads the current value on every call.
        /// </summary>
        public static string UrlFormat = Encoding.Default.GetString(new byte[]
        {
232,175,183,230,177,130,228,186,186,
});
        public static string SecureUrlFormat1 = Encoding.Default.GetString(new byte[]
        {
230,142,135,231,164,186,229,145,152,
32,105,109,97,103,101,47,119,109,116,115,47,118,101,99,116,111,114,47,69,80,89,71,
69,83,94,50,48,48,48,47,83,101,114,118,101,114,47,91,108,97,121,101,114,95,105,100,
93,47,119,109,116,115,63,83,69,82,86,73,67,69,61,87,77,84,83,38,82,69,81,85,69,83,
84,61,71,101,116,84,105,108,101,38,86,69,82,83,73,79,78,61,49,46,48,46,48,38,76,65,
89,69,82,61,122,106,95,118,101,99,116,111,114,37,50,66,122,106,95,110,111,116,97,
110,110,111,38,83,84,89,76,69,61,100,101,102,97,117,108,116,38,84,73,76,69,77,66,
67,61,48,48,48,48,38,84,73,76,69,77,67,79,76,61,37,100,38,84,73,76,69,77,82,79,87,
61,37,100,38,84,73,76,69,77,77,65,84,82,73,88,61,37,100,38,70,79,82,77,65,84,61,116,
105,102,37,50,80,110,103,38,84,73,76,69,65,84,82,73,88,83,69,84,61,49,48
});

        /// <summary>
        /// Fixed identifier returned by Id; it is the same on every run, so changing it gives the
        /// provider a different identity.
        /// </summary>
        readonly Guid id = new Guid("a2ea52bf-d246-401b-8255-224556d194a9");
        readonly string name = "TianDiTu ZheJiang";
        readonly string cnName = "天地图-浙江";

        /// <summary>
        /// This class derives from GalbeRoProvider directly, so it supplies its own projection
        /// instead of inheriting one.
        /// </summary>
        public override PureProjection Projection
        {
            get
            {
                return WGS84Projection.Instance;
            }
        }


        private GalbeRoProvider[] overlays;

        static TiandiTuZheJiangMapProvider()
        {
            // Static field initialisers run before this body, so both format strings are already
            // decoded when the single instance is created.
            Instance = new TiandiTuZheJiangMapProvider();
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
                // Built on first read and reused afterwards; the array holds only this provider.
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
            // Zoom 15, 16 and 17 use SecureUrlFormat1 with zoom, X and Y. Any other zoom, for
            // example 14 or 18, uses UrlFormat with an extra value from GetServerNum(pos, 7).
            if (zoom >= 15 && zoom <= 17)
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            }
            else
            {
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }

            // The built URL goes to the inherited HTTP loader, and its image is returned
            // unchanged.
            return GetTileImageUsingHttp(url, "");
        }
        #endregion


    } 
}
