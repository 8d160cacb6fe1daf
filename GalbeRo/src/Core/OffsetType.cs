namespace GalbeRo.Util
{
    /// <summary>
    /// The coordinate system a source's tiles are drawn in. Several sources name the same
    /// system differently: those names stand for the same value.
    /// </summary>
    public enum OffsetType
    {
        /// <summary>
        /// WGS84, no offset.
        /// </summary>
        Wgs84,

        /// <summary>
        /// GCJ-02 (the "Mars" offset of Chinese maps).
        /// </summary>
        GCJ02,

        /// <summary>
        /// BD-09, the Baidu offset.
        /// </summary>
        BD09,

        /// <summary>
        /// Baidu Mercator metres.
        /// </summary>
        B_MC,

        /// <summary>
        /// The small GCJ-02 offset some sources apply.
        /// </summary>
        SmallMars,

        /// <summary>
        /// GCJ-02 points shown on a Baidu tile grid.
        /// </summary>
        GCJ02ToBaiDu,

        WGS84 = Wgs84,
        GCJ = GCJ02,
        Mars = GCJ02,
        GoogleChina = GCJ02,
        MapABC = GCJ02,
        Baidu = BD09,
    }
}
