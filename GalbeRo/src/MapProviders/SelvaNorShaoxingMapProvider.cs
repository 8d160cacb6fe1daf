/*
 * Supplies map tiles for one city map layer. GetTileImage builds a URL with BuildTileUrl and
 * downloads it through the base class's HTTP helper. Unlike its siblings, BuildTileUrl divides by
 * zoom in integer arithmetic before calling MapProjection.iSinhByLevel. The loop here runs only
 * digits.Length times. CharFromEnd reads characters from the end without going out of range. The
 * static constructor creates the shared Instance.
 */
using System;
using System.Text;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 易地图绍兴市地图地图服务类（CGCS2000坐标系）
    /// </summary>
    public class SelvaNorShaoxingMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public SelvaNorShaoxingMapProvider(){}

        /// <summary>
        /// Shared instance built by the static constructor; the public constructor can still make
        /// others.
        /// </summary>
        public static readonly SelvaNorShaoxingMapProvider Instance;

        static SelvaNorShaoxingMapProvider()
        {
            Instance = new SelvaNorShaoxingMapProvider();
        }

        /// <summary>
        /// The Guid identifies the provider, since Name repeats the sibling providers' value.
        /// </summary>
        private readonly System.Guid theGuid = new Guid("4a741c0b-4833-43aa-9be2-32bfb4f9849b");
        private readonly string _nameEn = "EDuSxStandard";
        private readonly string _nameCn = "易赋绍兴标准地图";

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
                // Any exception, including division by zero at zoom 0, ends as a null tile.
                return null;
            }
        }

        private string BuildTileUrl(GPoint pos, int zoom, string digits)
        {
            // Zoom 9 gives scale 4 and size 1024; zoom under 7 truncates to scale 0.
            int scale = (int)Math.Pow(2, zoom - 7);
            int size = 256 * scale;
            double x = (pos.X + 0.5) * scale;
            double y = (pos.Y + 0.5) * scale;
            // The division is int arithmetic and truncates toward zero; zoom 9 gives -1024 * 512 /
            // 9 = -58254, and zoom 0 throws DivideByZeroException.
            double rmax = MapProjection.iSinhByLevel(-size * 512 / zoom, 19);
            double lv = MapProjection.iSinhByLevel(x * (-rmax), 19);
            // For zoom 9 the added offset is -1024 * 421 / 27 = -15966, again truncated.
            double lh = MapProjection.iSinhByLevel(y * (-rmax) + -size * 421 / (zoom * 3), 19);
            var result = new System.Text.StringBuilder();
            // There is no minimum length here, so the one-character digits "4" makes a single pass
            // and gives "4".
            for(int k = 0; k < digits.Length; k++)
            {
                var c = (uint)((long)lv ^ (long)lh ^ (uint)zoom);
                result.Append(digits[(int)(c % (uint)digits.Length)]);
            }
            string resultStr = result.ToString();
            // On "4", CharFromEnd returns "4" for position 1 and empty strings for positions 2 and
            // 3. So {0} is "4", {1} and {2} are empty, {3} is 7 + zoom and {4} is "4".
            var re = string.Format(@"http://www.shmetro.com/images/cache/map_cache_f/{0}/{1}/{2}/{3}/{4}_{1}_{2}_0c35.png", CharFromEnd(resultStr, 1) + CharFromEnd(resultStr, 2) + CharFromEnd(resultStr, 3), CharFromEnd(resultStr, 2), CharFromEnd(resultStr, 3), 7 + zoom, resultStr);

            return re;

        }

        /// <summary>
        /// Returns the n-th character from the end (n = 1 is the last) as a string, or an empty
        /// string when the text is shorter than n.
        /// </summary>
        private static string CharFromEnd(string s, int n)
        {
            return n <= s.Length ? s[s.Length - n].ToString() : string.Empty;
        }
    }
}
