/*
 * Builds, once in static fields, the ESRI names of UTM projected systems on two datums for
 * matching projection names. Each array holds 120 names: zones 1 to 60 north first, then zones 1
 * to 60 south.
 */
using System.Collections.Generic;

namespace GalbeRo.Util
{
    /// <summary>
    /// 投影坐标系名称（ESRI写法）的分类，用于修正投影名称
    /// </summary>
    public static class ProjCSTypes
    {
        /// <summary>
        /// 1980椭球（西安80）上的UTM投影：Xian_1980_UTM_Zone_1N … Xian_1980_UTM_Zone_60S
        /// </summary>
        public static readonly string[] T32X80 = UtmNames("Xian_1980");

        /// <summary>
        /// WGS84上的UTM投影（EPSG:326xx、327xx）：WGS_1984_UTM_Zone_1N … WGS_1984_UTM_Zone_60S
        /// </summary>
        public static readonly string[] T32X84 = UtmNames("WGS_1984");

        private static string[] UtmNames(string datum)
        {
            List<string> names = new List<string>();
            foreach (string hemisphere in new[] { "N", "S" })
            {
                // Zone numbers are written without padding, so zone 5 south on Xian_1980 gives
                // Xian_1980_UTM_Zone_5S.
                for (int zone = 1; zone <= 60; zone++)
                {
                    names.Add(datum + "_UTM_Zone_" + zone + hemisphere);
                }
            }
            return names.ToArray();
        }
    }
}
