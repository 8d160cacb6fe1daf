namespace GalbeRo
{
    /// <summary>
    /// How a geocoding answer ended.
    /// </summary>
    public enum GeoCoderStatusCode
    {
        Unknown = -1,
        Unknow = Unknown,

        /// <summary>
        /// The service found places.
        /// </summary>
        Success,

        /// <summary>
        /// The service answered and found nothing.
        /// </summary>
        ZeroResults,

        /// <summary>
        /// The request failed, or the service refused it.
        /// </summary>
        Error,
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
