/*
 * Supplies map tiles for one city map layer. GetTileImage gets a URL from BuildTileUrl and
 * downloads it with the base class's HTTP helper. BuildTileUrl centres and scales the tile by a
 * zoom-based power of two and runs values through MapProjection.iSinhByLevel3 at level 21. It then
 * repeats one digit at least three times for the tile's path and name. The raw zoom goes into the
 * URL. The static constructor creates the shared Instance.
 */
using System;
using System.Text;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 易地图厦门市地图地图服务类（CGCS2000坐标系）
    /// </summary>
    public class SelvaNorXiamenMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public SelvaNorXiamenMapProvider(){}

        /// <summary>
        /// Shared instance set by the static constructor; the public constructor still allows
        /// others.
        /// </summary>
        public static readonly SelvaNorXiamenMapProvider Instance;

        static SelvaNorXiamenMapProvider()
        {
            Instance = new SelvaNorXiamenMapProvider();
        }

        /// <summary>
        /// The Guid alone distinguishes this provider, since Name equals the sibling providers'.
        /// </summary>
        private readonly System.Guid theGuid = new Guid("8ba80262-bec8-4cbc-9242-f93bb7e37b82");
        private readonly string _nameEn = "EDuSxStandard";
        private readonly string _nameCn = "易赋厦门标准地图";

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
                string url = this.BuildTileUrl(pos, zoom, "5");
                return GetTileImageUsingHttp(url);
            }
            catch (Exception exx)
            {
                // All exceptions from URL building or fetching are caught and produce a null tile.
                return null;
            }
        }

        private string BuildTileUrl(GPoint pos, int zoom, string digits)
        {
            // Zoom 7 gives scale 1 and size 256; zoom 9 gives 4 and 1024. Below 7 the cast yields
            // 0.
            int scale = (int)Math.Pow(2, zoom - 7);
            int size = 256 * scale;
            // Adding 0.5 centres the point, so Y 4 at scale 1 gives 4.5.
            double x = (pos.X + 0.5) * scale;
            double y = (pos.Y + 0.5) * scale;
            double rmax = MapProjection.iSinhByLevel3(-size, 21);
            double lv = MapProjection.iSinhByLevel3(x * (-rmax), 21);
            double lh = MapProjection.iSinhByLevel3(y * (-rmax) + -size, 21);
            var result = new System.Text.StringBuilder();
            for(int k = 0; k < Math.Max(digits.Length, 3); k++)
            {
                // Every pass computes the same c, and c % 1 is 0 for the one-digit string, so
                // digits[0] repeats.
                var c = (uint)((long)lv ^ (long)lh ^ (uint)zoom);
                result.Append(digits[(int)(c % (uint)digits.Length)]);
            }
            string resultStr = result.ToString();
            // With digits "5" the loop runs Math.Max(1, 3) = 3 times, giving "555". Indexes Length
            // - 2 and Length - 3 give "55" for {0} and "5" for {1}. The Math.Max floor of 3 keeps
            // Length - 3 in range.
            var re = string.Format(@"http://map.xmtaxi.com.cn/images/Final/{0}/{1}/{2}/{3}_{1}_{2}_d255.png", resultStr[resultStr.Length - 2].ToString() + resultStr[resultStr.Length - 3], resultStr[resultStr.Length - 3], zoom, resultStr);

            return re;

        }
    }
}
