namespace GalbeRo
{
    /// <summary>
    /// Where tiles come from: the server and the cache, the server alone, or the cache alone.
    /// </summary>
    public enum AccessMode
    {
        ServerAndCache,
        ServerOnly,
        CacheOnly,
    }
}
