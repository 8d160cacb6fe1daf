namespace GalbeRo.MapProviders
{
    /// <summary>
    /// The source setting the tile-service page sends to publish an ArcGIS cache: the path of the
    /// cache's Config.xml. (002's ArcGISCacheMapProvider.cs, which has the full setting, stays out
    /// of the build, and the tile server refuses ArcGIS caches.)
    /// </summary>
    public class ArcGISCacheMapProviderSetting : DynamicProviderSetting
    {
        public string ConfigXML { get; set; }
    }
}
