namespace GalbeRo.CommonTypes.OGC.WMTS
{
    /// <summary>
    /// 切片矩阵左上角坐标（TopLeftCorner）两个数的读取顺序。NOTSET表示未指定
    /// </summary>
    public enum WMTSTopLeftCornerOrder
    {
        /// <summary>
        /// 未指定
        /// </summary>
        NOTSET
    }
}
