namespace GalbeRo.CommonTypes.Data
{
    /// <summary>
    /// 数据源的类型
    /// </summary>
    public enum DataSourceType
    {
        /// <summary>
        /// ESRI Shapefile
        /// </summary>
        Shapefile
    }
}
