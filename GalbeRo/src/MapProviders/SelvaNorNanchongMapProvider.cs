/*
 * Supplies map tiles for one city map layer. GetTileImage asks BuildTileUrl for a URL and fetches
 * it with the base class's HTTP helper. BuildTileUrl centres and scales the tile position by a
 * zoom-based power of two and passes values through MapProjection.iSinhByLevel at level 19. It
 * then repeats one digit three times to name the tile and its folders. Zoom is written as 7 +
 * zoom. A single shared Instance comes from the static constructor.
 */
using System;
using System.Text;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 易地图南充市地图地图服务类（CGCS2000坐标系）
    /// </summary>
    public class SelvaNorNanchongMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public SelvaNorNanchongMapProvider(){}

        /// <summary>
        /// Shared instance assigned in the static constructor; the public constructor still permits
        /// more.
        /// </summary>
        public static readonly SelvaNorNanchongMapProvider Instance;

        static SelvaNorNanchongMapProvider()
        {
            Instance = new SelvaNorNanchongMapProvider();
        }

        /// <summary>
        /// The Guid identifies this provider; Name is the same string the sibling providers return.
        /// </summary>
        private readonly System.Guid theGuid = new Guid("56106a94-22b8-4548-9d21-7609a3d21010");
        private readonly string _nameEn = "EDuSxStandard";
        private readonly string _nameCn = "易赋南充标准地图";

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
                string url = this.BuildTileUrl(pos, zoom, "4");
                return GetTileImageUsingHttp(url);
            }
            catch (Exception exx)
            {
                // Errors from URL building or the HTTP fetch are swallowed and reported as a null
                // image.
                return null;
            }
        }

        private string BuildTileUrl(GPoint pos, int zoom, string digits)
        {
            // Scale doubles per zoom level above 7: zoom 7 gives 1, zoom 10 gives 8 and size 2048,
            // and any zoom under 7 gives 0.
            int scale = (int)Math.Pow(2, zoom - 7);
            int size = 256 * scale;
            // Half a tile is added to reach the centre, so Y 2 at scale 8 gives 20.
            double x = (pos.X + 0.5) * scale;
            double y = (pos.Y + 0.5) * scale;
            double rmax = MapProjection.iSinhByLevel(-size, 19);
            double lv = MapProjection.iSinhByLevel(x * (-rmax), 19);
            double lh = MapProjection.iSinhByLevel(y * (-rmax) + -size, 19);
            var result = new System.Text.StringBuilder();
            for(int k = 0; k < Math.Max(digits.Length, 3); k++)
            {
                // c is the same on every pass, so the loop appends one repeated character; a
                // one-character digits string makes c % 1 zero and picks digits[0].
                var c = (uint)((long)lv ^ (long)lh ^ (uint)zoom);
                result.Append(digits[(int)(c % (uint)digits.Length)]);
            }
            string resultStr = result.ToString();
            // With digits "4" the loop runs Math.Max(1, 3) = 3 times, giving "444". Indexes Length
            // - 3 and Length - 2 give "44" and "4", and 7 + zoom fills {2}.
            var re = string.Format(@"http://www.nanchongsasu.gov.cn/images/Final/{0}/{2}/{3}/{3}_{1}_{2}_e29.png", resultStr[resultStr.Length - 3].ToString() + resultStr[resultStr.Length - 2], resultStr[resultStr.Length - 3], 7 + zoom, resultStr);

            return re;

        }
    }
}
