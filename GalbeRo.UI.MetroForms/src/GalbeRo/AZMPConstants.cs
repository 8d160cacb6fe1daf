namespace GalbeRo.Util
{
    /// <summary>
    /// Names of the Windows services the tile-service page starts and stops.
    /// </summary>
    public static class AZMPConstants
    {
        /// <summary>
        /// The tile server GalbeRo.Tiles.exe as a Windows service (its ServiceName).
        /// </summary>
        public const string SERVICE_NAME = "GalbeRo.Tiles";

        /// <summary>
        /// The memcached Windows service, stopped together with the tile server when it exists.
        /// </summary>
        public const string MEMCACHED_SERVICE_NAME = "memcached";
    }
}
