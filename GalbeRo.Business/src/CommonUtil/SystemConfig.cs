namespace GalbeRo.CommonUtil
{
    /// <summary>
    /// Settings of the program's web-service side.
    /// </summary>
    public static class SystemConfig
    {
        /// <summary>
        /// The Baidu web-service key (ak) of the POI queries. Empty, or a value containing
        /// "dont", turns the POI queries off.
        /// </summary>
        public static string BaiduBrowserKey = ConstVar.BAIDU_KEY;
    }
}
