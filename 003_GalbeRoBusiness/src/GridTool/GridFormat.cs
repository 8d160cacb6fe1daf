namespace GalbeRo.Business.GridTool
{
    /// <summary>
    /// 格网导出图片类型
    /// </summary> 
    public enum GridFormat
    {
        /// <summary>
        /// Numbers are set explicitly, so reordering members keeps each format's value.
        /// </summary>
        Png = 0,
        Jpeg = 1,
        GTiff = 2,
        Img = 3,
        Bmp = 4,
        Gif = 5
    }
}
