namespace GalbeRo.CommonTypes.Data
{
    /// <summary>
    /// 数据提供者的类型
    /// </summary>
    public enum DataProviderType
    {
        /// <summary>
        /// ESRI Shapefile
        /// </summary>
        Shapefile
    }
}
