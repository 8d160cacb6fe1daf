namespace GalbeRo.UI.MetroForms.Controls
{
    /// <summary>
    /// Identifies the function windows the main form can open.
    /// </summary>
    public enum FunctionForm
    {
        /// <summary>
        /// 下载器
        /// </summary>
        DownloadTask,
        /// <summary>
        /// 三维
        /// </summary>
        GE,

        ServicePublish,
        /// <summary>
        /// 纠偏
        /// </summary>
        CordsRectify,
        /// <summary>
        /// 投影转换
        /// </summary>
        Project,

        BuildOverview
    }

    /// <summary>
    /// Null is an ordinary member, not a null reference.
    /// </summary>
    internal enum GraphicType
    {
        Rectangle,
        Polygon,
        Route,
        Maker,
        Null
    }
}
