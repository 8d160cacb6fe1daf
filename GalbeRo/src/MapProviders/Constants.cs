namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Sizes of the tile package's bundle files (TilePackageReader).
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// The length of a bundle's header: the tiles' places in the bundle index count from the
        /// bundle's start, before this header.
        /// </summary>
        public const uint INDEX_FILE_OFFSET = 60;
    }
}
