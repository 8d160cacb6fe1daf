namespace GalbeRo.CommonTypes.AGS
{
    /// <summary>
    /// ArcGIS缓存的存储格式，名称与conf.xml中CacheStorageInfo/StorageFormat的取值相同
    /// </summary>
    public enum EsriStorageFormat
    {
        /// <summary>
        /// 未指定
        /// </summary>
        Undefined,

        /// <summary>
        /// 紧凑型：瓦片打包在bundle文件中
        /// </summary>
        esriMapCacheStorageModeCompact,

        /// <summary>
        /// 松散型：每个瓦片一个文件
        /// </summary>
        esriMapCacheStorageModeExploded
    }
}
