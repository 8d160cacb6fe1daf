namespace GalbeRo.UI.MetroForms.Controls.GoogleEarth
{
    /// <summary>
    /// Google earth 图形枚举
    /// </summary>
    public enum GoogleEarthGeometryType
    {
        /// <summary>
        /// 矩形
        /// </summary>
        RECTANGLE,

        /// <summary>
        /// 面
        /// </summary>
        POLYGON,

        /// <summary>
        /// 空
        /// </summary>
        NULL
    }
}
