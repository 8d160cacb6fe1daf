namespace GalbeRo.MapProviders
{
    using System;
    using ICSharpCode.SharpZipLib.Zip;

    /// <summary>
    /// One bundle of a tile package (TilePackageReader): its index (.bundlx) as read, and the
    /// bundle (.bundle) the index places its tiles in.
    /// </summary>
    internal class TilePackageIndexFile
    {
        private readonly TilePackageReader package;
        private readonly byte[] records;

        public TilePackageIndexFile(TilePackageReader package, ZipEntry cacheItemFile, ZipEntry cacheFile, byte[] records)
        {
            this.package = package;
            this.CacheItemFile = cacheItemFile;
            this.CacheFile = cacheFile;
            this.records = records;
        }

        /// <summary>
        /// The index (.bundlx)
        /// </summary>
        public ZipEntry CacheItemFile { get; private set; }

        /// <summary>
        /// The bundle (.bundle)
        /// </summary>
        public ZipEntry CacheFile { get; private set; }

        /// <summary>
        /// The place in the bundle of the tile's length (its record: 5 bytes, little-endian,
        /// after the index's 16-byte header).
        /// </summary>
        public long GetTileOffset(long tileIndex)
        {
            long place = 16 + tileIndex * 5;
            long offset = 0;
            for (int i = 4; i >= 0; i--)
            {
                offset = (offset << 8) | this.records[place + i];
            }
            return offset;
        }

        /// <summary>
        /// The tile's length in bytes, stored before it in the bundle; 0 when there is no tile.
        /// </summary>
        public int GetTileSize(long tileIndex)
        {
            long offset = this.GetTileOffset(tileIndex);
            if (offset < Constants.INDEX_FILE_OFFSET)
            {
                return 0;
            }
            return BitConverter.ToInt32(this.package.ReadEntry(this.CacheFile, offset, 4), 0);
        }
    }
}
