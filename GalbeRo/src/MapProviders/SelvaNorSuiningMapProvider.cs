/*
 * Supplies map tiles for one city map layer. GetTileImage turns a tile position and zoom into a
 * URL with BuildTileUrl and fetches it with the base class's HTTP helper. BuildTileUrl scales the
 * tile centre by a power of two of zoom and runs values through MapProjection.iSinhByLevel3 at
 * level 21. The digit loop has no minimum length, so Math.Max guards two indexes for short
 * results. The static constructor fills the shared Instance.
 */
using System;
using System.Text;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 易地图遂宁市地图地图服务类（CGCS2000坐标系）
    /// </summary>
    public class SelvaNorSuiningMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public SelvaNorSuiningMapProvider(){}

        /// <summary>
        /// Shared instance created once in the static constructor; the public constructor remains
        /// available.
        /// </summary>
        public static readonly SelvaNorSuiningMapProvider Instance;

        static SelvaNorSuiningMapProvider()
        {
            Instance = new SelvaNorSuiningMapProvider();
        }

        /// <summary>
        /// Providers are told apart by this Guid, because Name is shared with the sibling
        /// providers.
        /// </summary>
        private readonly System.Guid theGuid = new Guid("d55541fd-6c54-4be0-ba3d-689add441c37");
        private readonly string _nameEn = "EDuSxStandard";
        private readonly string _nameCn = "易赋遂宁标准地图";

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
                string url = this.BuildTileUrl(pos, zoom, "2");
                return GetTileImageUsingHttp(url);
            }
            catch (Exception exx)
            {
                // A failure anywhere in URL building or download returns null rather than
                // propagating.
                return null;
            }
        }

        private string BuildTileUrl(GPoint pos, int zoom, string digits)
        {
            // Zoom 11 gives scale 16 and size 4096, and zoom below 7 collapses to scale 0.
            int scale = (int)Math.Pow(2, zoom - 7);
            int size = 256 * scale;
            // The 0.5 shift picks the tile centre, so X 1 at scale 16 gives 24.
            double x = (pos.X + 0.5) * scale;
            double y = (pos.Y + 0.5) * scale;
            double rmax = MapProjection.iSinhByLevel3(-size, 21);
            double lv = MapProjection.iSinhByLevel3(x * (-rmax), 21);
            double lh = MapProjection.iSinhByLevel3(y * (-rmax) + -size, 21);
            var result = new System.Text.StringBuilder();
            // The loop runs digits.Length times; "2" gives a single pass and the string "2".
            for(int k = 0; k < digits.Length; k++)
            {
                // c does not depend on k, and with one digit c % 1 is 0, so digits[0] is appended.
                var c = (uint)((long)lv ^ (long)lh ^ (uint)zoom);
                result.Append(digits[(int)(c % (uint)digits.Length)]);
            }
            string resultStr = result.ToString();
            // On "2", Length - 3 is -2, so Math.Max clamps it to index 0. {0} becomes "22" and {1}
            // becomes "2", while the raw zoom fills {2}.
            var re = string.Format(@"http://www.sngdt.gov.cn/map//images/Final/{0}/{1}/{2}/{3}_{1}_{2}_c31.png", resultStr[resultStr.Length - 1].ToString() + resultStr[Math.Max(0, resultStr.Length - 3)], resultStr[Math.Max(0, resultStr.Length - 3)], zoom, resultStr);

            return re;

        }
    }
}
