namespace GalbeRo.Util
{
    /// <summary>
    /// Parts of the service addresses the tile server lists, and what the tile-service page's
    /// preview metadata puts in their place. The metadata reads the capabilities and tiles of a
    /// component through its WMTS interface, so the address of each other kind of service is
    /// turned into the WMTS one by its path segment (tile server: wmts/{name}, tms/{name},
    /// google/{name}); a server listening on all addresses ("+") is reached at localhost.
    /// </summary>
    public static class ConstStrUtil
    {
        public const string Config_TILE_URL_REPLACEMENT_SERVER = "//+:";
        public const string Config_TILE_URL_REPLACEMENT_SERVER_VALUE = "//localhost:";

        /// <summary>
        /// Tiles as files by {z}/{x}/{y}: the Google-style interface.
        /// </summary>
        public const string Config_FILESERVICE_ALIAS_NAME = "/google/";
        public const string Config_FILESERVICE_ALIAS_NAME_VALUE = "/wmts/";

        public const string Config_WMTSSERVICE_ALIAS_NAME = "/wmts/";
        public const string Config_WMTSSERVICE_ALIAS_NAME_VALUE = "/wmts/";

        /// <summary>
        /// Tiles of a tile file by {z}/{x}/{y}, rows from the top: the Google-style interface.
        /// </summary>
        public const string Config_MBTILESERVICE_ALIAS_NAME = "/google/";
        public const string Config_MBTILESERVICE_ALIAS_NAME_VALUE = "/wmts/";

        /// <summary>
        /// Tiles of a tile file by {z}/{x}/{y}, rows from the bottom: the TMS interface.
        /// </summary>
        public const string Config_MBTILESERVICE_ALIAS_TMS = "/tms/";
        public const string Config_MBTILESERVICE_ALIAS_TMS_VALUE = "/wmts/";
    }
}
