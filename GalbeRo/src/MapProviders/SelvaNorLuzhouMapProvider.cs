/*
 * Supplies map tiles for one city map layer. GetTileImage turns a tile position and zoom into a
 * URL through BuildTileUrl, then fetches it with the base class's HTTP helper. BuildTileUrl scales
 * the tile's centre by a power of two tied to zoom and passes values through
 * MapProjection.iSinhByLevel3 at level 20. It then builds a repeated-digit string that fills the
 * URL's path segments. The shared Instance is built once by the static constructor.
 */
using System;
using System.Text;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 易地图泸州市地图地图服务类（CGCS2000坐标系）
    /// </summary>
    public class SelvaNorLuzhouMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public SelvaNorLuzhouMapProvider(){}

        /// <summary>
        /// Shared instance created once by the static constructor; the public constructor still
        /// allows separate instances.
        /// </summary>
        public static readonly SelvaNorLuzhouMapProvider Instance;

        static SelvaNorLuzhouMapProvider()
        {
            Instance = new SelvaNorLuzhouMapProvider();
        }

        /// <summary>
        /// Id returns this fixed Guid, which tells the providers apart, since every provider in
        /// this folder returns the same Name.
        /// </summary>
        private readonly System.Guid theGuid = new Guid("72508a97-cf19-4959-a71e-eea956864856");
        private readonly string _nameEn = "EDuSxStandard";
        private readonly string _nameCn = "易赋泸州标准地图";

        public override System.Guid Id
        {
            get
            {
                return this.theGuid;
            }
        }

        public override string Name
        {
            get
            {
                return this._nameEn;
            }
        }

        public override string CnName
        {
            get
            {
                return this._nameCn;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            try
            {
                string url = this.BuildTileUrl(pos, zoom, "3");
                return GetTileImageUsingHttp(url);
            }
            catch (Exception exx)
            {
                // Any failure while building the URL or fetching returns null instead of throwing,
                // so callers must handle a missing tile.
                return null;
            }
        }

        private string BuildTileUrl(GPoint pos, int zoom, string digits)
        {
            // Zoom 9 gives scale 4 and size 1024. Below zoom 7, Pow returns a fraction that the
            // int cast truncates to 0, so size, x and y all become 0.
            int scale = (int)Math.Pow(2, zoom - 7);
            int size = 256 * scale;
            // Adding 0.5 moves to the tile's centre before scaling; for example, X 3 at scale 4
            // gives 14.
            double x = (pos.X + 0.5) * scale;
            double y = (pos.Y + 0.5) * scale;
            double rmax = MapProjection.iSinhByLevel3(-size, 20);
            double lv = MapProjection.iSinhByLevel3(x * (-rmax), 20);
            double lh = MapProjection.iSinhByLevel3(y * (-rmax) + -size, 20);
            var result = new System.Text.StringBuilder();
            for(int k = 0; k < Math.Max(digits.Length, 4); k++)
            {
                // Nothing here changes inside the loop, so every pass appends the same character;
                // with a one-character digits string, c % 1 is 0 and each character is digits[0].
                var c = (uint)((long)lv ^ (long)lh ^ (uint)zoom);
                result.Append(digits[(int)(c % (uint)digits.Length)]);
            }
            string resultStr = result.ToString();
            // With digits "3" the loop runs Math.Max(1, 4) = 4 times and gives "3333", so the
            // first segment is "33", the second placeholder is "3" and the raw zoom is used. Index
            // Length - 4 needs at least four characters, which the Math.Max floor ensures.
            var re = string.Format(@"http://map.sccnt.com/images/Final/{0}/{1}/{2}/{3}_{1}_{2}_d38.png", resultStr[resultStr.Length - 3].ToString() + resultStr[resultStr.Length - 4], resultStr[resultStr.Length - 3], zoom, resultStr);

            return re;

        }
    }
}
