namespace GalbeRo
{
    /// <summary>
    /// How a geocoding answer ended.
    /// </summary>
    public enum GeoCoderStatusCode
    {
        Unknown = -1,
        Unknow = Unknown,
    }

    /// <summary>
    /// Language of the labels a source asks for.
    /// </summary>
    public enum LanguageType
    {
        English,
    }

    /// <summary>
    /// What a cached item holds.
    /// </summary>
    public enum CacheType
    {
        TileImage,
        Location,
        Address,
        IPLocation,
        NetworkFile,
    }
}
