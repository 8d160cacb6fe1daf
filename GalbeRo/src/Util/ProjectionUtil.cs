/*
 * Looks up and adjusts coordinate-system WKT. EPSG codes are resolved to WKT through a loader and
 * a shared in-memory cache, and thin wrappers read the EPSG code, units and ellipsoid values from
 * WKT or PROJ.4 text via AzSpatialReference. ESRI-style WKT is checked, renamed and normalised.
 * TryToTransESRIToWkt runs its own name fixes, then the AzGdalConst rectifier, then RectifyWKT, so
 * on success the datum fix runs last.
 */
using GalbeRo.CommonTypes;
using OSGeo.OSR;
using System;
using System.Linq;
using System.Xml.Linq;

namespace GalbeRo.Util
{
    /// <summary>
    /// 常用于地图投影
    /// 坐标系
    /// </summary>
    /// <seealso cref="http://epsg.io/"/>
    public static class ProjectionUtil
    {
        /// <summary>
        /// Backing field for Cache; it is created on first access and reused afterwards.
        /// </summary>
        private static System.Runtime.Caching.MemoryCache mWKTCache;
        public static System.Runtime.Caching.MemoryCache Cache
        {
            get
            {
                // Created lazily with a ten-hour polling interval and memory limits given as
                // configuration strings; later calls return the same instance.
                if (mWKTCache == null)
                {
                    var simpleProperties = new System.Collections.Specialized.NameValueCollection();

                    simpleProperties.Add("pollingInterval", "10:00:00");
                    simpleProperties.Add("physicalMemoryLimitPercentage", "90");
                    simpleProperties.Add("cacheMemoryLimitMegabytes", "262144");

                    mWKTCache = new System.Runtime.Caching.MemoryCache("WKTCache", simpleProperties);
                }
                return mWKTCache;
            }
        }

        /// <summary>
        /// 根据EPSG编码得到WKT字符串描述
        /// </summary>
        /// <param name="epsgCode"></param>
        /// <returns></returns>
        public static string GetWKTFromEpsgCode(int epsgCode)
        {
            string retWKT = null;
            // Cache keys are the code's decimal text, so 4326 is stored under "4326".
            var item = Cache.Get(epsgCode.ToString());
            if (item != null)
            {
                retWKT = item.ToString();
            }
            else
            {
                // On a miss, the loader's text is parsed as XML, and the WKT is the value of the
                // first top-level element named string. Nodes() on the document sees only the root
                // level, and First throws if no such element exists.
                string contents = AzGisLoader.LoadEpsgContent(epsgCode);
                if (!string.IsNullOrWhiteSpace(contents))
                {
                    XDocument xI = XDocument.Parse(contents);
                    var sFirst = xI.Nodes().First(w =>
                    {
                        var iNode = w as XElement;
                        if (iNode != null && iNode.Name.LocalName == "string")
                        {
                            return true;
                        }
                        return false;
                    });
                    retWKT = ((XElement)sFirst).Value;
                }
                // Only WKT that was found is cached, with an absolute expiry ten minutes from now;
                // a blank load returns null, and the next call tries again.
                if (retWKT != null)
                {
                    Cache.Set(epsgCode.ToString(), retWKT, DateTimeOffset.Now.AddMinutes(10));
                }
            }
            return retWKT;
        }

        public static int GetEpsgCodeFromWKT(string wkt)
        {
            AzSpatialReference iSR = new AzSpatialReference(wkt);
            return iSR.GetEPSG();
        }

        public static MapUnit GetMapUnitFromWKT(string wkt)
        {
            AzSpatialReference iSR = new AzSpatialReference(wkt);
            // The linear-unit value is cast straight to MapUnit, so the enum's numeric values must
            // line up with what GetLinearUnits returns.
            return (MapUnit)iSR.GetLinearUnits();
        }

        public static double GetAxis(string wkt)
        {
            AzSpatialReference iSR = new AzSpatialReference(wkt);
            return iSR.GetSemiMajor();
        }

        public static double GetFlattening(string wkt)
        {
            AzSpatialReference iSR = new AzSpatialReference(wkt);
            // Returns the inverse flattening, about 298.257 for WGS 84, not the flattening itself.
            return iSR.GetInvFlattening();
        }

        public static int GetEpsgCodeFromCRSString(string crs)
        {
            string iWKT = null;
            // Starts from an empty spatial reference, fills it from the PROJ.4 text and reads the
            // EPSG code from it.
            AzSpatialReference iSR = new AzSpatialReference(null);
            iSR.ImportFromProj4(crs);
            iSR.ExportToWkt(out iWKT);
            return iSR.GetEPSG();
        }

        /// <summary>
        /// 根据矢量或者栅格的wkt字符串重定义WKT字符串的特征部分
        /// </summary>
        /// <param name="sourceWkt"></param>
        /// <returns></returns>
        public static string RectifyWKT(string sourceWkt)
        {
            if (string.IsNullOrWhiteSpace(sourceWkt))
            {
                return sourceWkt;
            }
            //判断是否是地理坐标系
            string destWkt;
            // Only text ending in an EPSG authority of 32604 or 4326 followed by ]] is changed:
            // the authority becomes 4326 and, if the text starts with GEOGCS, its name becomes
            // GCS_WGS_1984. Example: GEOGCS["WGS 84",...,AUTHORITY["EPSG","4326"]] becomes
            // GEOGCS["GCS_WGS_1984",...,AUTHORITY["EPSG","4326"]]. A PROJCS text ending in that
            // authority gets only the authority rewritten.
            var reg_geog2d = @"AUTHORITY\[""EPSG"",""(32604|4326)""\]\]$";
            var reg_datum = @"^GEOGCS\[""([^""]*)""";
            if (System.Text.RegularExpressions.Regex.IsMatch(sourceWkt, reg_geog2d))
            {
                //地理坐标的基准与原点的修正
                var strG = sourceWkt;
                strG = System.Text.RegularExpressions.Regex.Replace(strG, reg_geog2d, @"AUTHORITY[""EPSG"",""4326""]]");

                //wkt的基准名称修正
                destWkt = System.Text.RegularExpressions.Regex.Replace(strG, reg_datum, @"GEOGCS[""GCS_WGS_1984""");
            }
            else
            {
                destWkt = sourceWkt;
            }
            return destWkt;
        }

        /// <summary>
        /// 投影转换至WKT
        /// </summary>
        /// <param name="esriProj">投影设置字符串</param>
        /// <param name="dstWkt">转换后WKT字符串</param>
        /// <param name="msg">转换后提示信息</param>
        /// <returns></returns>
        public static bool TryToTransESRIToWkt(string esriProj, ref string dstWkt, ref string msg)
        {
            try
            {
                //一、基准名称修正，考虑存在三种，ESRI(X1980/X1984)
                //二、投影名称修正，考虑存在三种类型
                //（一）GCS_X_1980/GCS_X_1984/WGS_1984
                //（二）D_X_1980/D_X_1984/D_WGS_1984
                var patterns = @"^PROJCS\[""(?<projName>[^""]+_[Z|z]one_\d+_\d+[NS])"",.+(Zone"",(?<zone>\d+))\]\]$";
                var reg_geog2d = @"AUTHORITY\[""EPSG"",""(32604|4326)""\]\]$";

                System.Text.RegularExpressions.Regex regex;
                if (System.Text.RegularExpressions.Regex.IsMatch(esriProj, patterns))
                {
                    //检查投影是否是空间坐标系，对其名称进行修正
                    regex = new System.Text.RegularExpressions.Regex(patterns);
                    foreach (System.Text.RegularExpressions.Match match in regex.Matches(esriProj))
                    {
                        var value = match.Groups["projName"].Value;

                        var newProjName = value;
                        // Names found in ProjCSTypes.T32X80 or T32X84, compared
                        // case-insensitively, are rebuilt as WGS_1980 or WGS_1984 UTM names from
                        // the zone digits and the N/S suffix. For example, zone 50 and a name
                        // ending in N give WGS_1984_UTM_Zone_50N for the second list. Other names
                        // stay as they are.
                        if (Array.Exists(ProjCSTypes.T32X80, m => m.Equals(value, StringComparison.OrdinalIgnoreCase)))
                        {
                            newProjName = "WGS_1980_UTM_Zone_" + match.Groups["zone"].Value + ((value.EndsWith("N")) ? "N" : "S"); ;
                        }
                        else if (Array.Exists(ProjCSTypes.T32X84, m => m.Equals(value, StringComparison.OrdinalIgnoreCase)))
                        {
                            newProjName = "WGS_1984_UTM_Zone_" + match.Groups["zone"].Value + ((value.EndsWith("N")) ? "N" : "S");
                        }
                        // The old name is used as a regex pattern, so every occurrence in the text
                        // is replaced, not only the PROJCS name.
                        esriProj = System.Text.RegularExpressions.Regex.Replace(esriProj, value, newProjName);
                    }
                }
                else if (System.Text.RegularExpressions.Regex.IsMatch(esriProj, reg_geog2d))
                {
                }
                else if (System.Text.RegularExpressions.Regex.IsMatch(esriProj, @"^GEOGCS\[""[(GCS_)|(D_)|(ESRI_OSM_)]"))
                {
                    //地理定义符号
                }
                else
                {
                    // Reached only when the text is not a matching PROJCS, doesn't end in the
                    // 32604 or 4326 authority, and doesn't start with GEOGCS[" plus one character
                    // from the bracketed set; the brackets form a character class, so only a
                    // single character is tested.
                    msg = "未知投影系统/不支持投影类型";
                    return false;
                }
                // The shared AzGdalConst rectifier is applied unless its Type is None, and
                // RectifyWKT then adjusts the datum name.
                var iConst = AzGdalConst.Common_ConstUtm_Wgs84_V20;
                var wkt = iConst.Type == AzGdalConst.ConstType.None ? esriProj : iConst.RectifyWKT(esriProj);

                //基准名称修正
                dstWkt = RectifyWKT(wkt);
                // msg is cleared on success; on every failure path, dstWkt is left untouched.
                msg = "";
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from the regexes or the rectifiers, is reported
                // through msg with a false result.
                msg = ex.Message;
                return false;
            }
        }
    }
}
