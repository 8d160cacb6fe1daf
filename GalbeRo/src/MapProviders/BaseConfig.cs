namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Settings the regional Tianditu sources read when they choose a tile address.
    /// </summary>
    public static class BaseConfig
    {
        /// <summary>
        /// When true, the sources take their standard template (UrlFormat, with a server number)
        /// at every zoom instead of switching to their api templates at the higher levels. Off by
        /// default.
        /// </summary>
        public static bool IP628;
    }
}
