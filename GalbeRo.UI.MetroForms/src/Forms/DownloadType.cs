namespace GalbeRo.UI.MetroForms.Forms
{
    /// <summary>
    /// 下载类型
    /// </summary>
    public enum DownloadType
    {
        //空下载
        Null,

        /// <summary>
        /// 下载地图
        /// </summary>
        Map,

        /// <summary>
        /// 下载高程
        /// </summary>
        Elevation,

        /// <summary>
        /// 兴趣点下载
        /// </summary>
        POI
    }
}
