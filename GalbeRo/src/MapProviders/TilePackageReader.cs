namespace GalbeRo.MapProviders
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using System.Xml;
    using GalbeRo.CommonTypes.AGS;
    using ICSharpCode.SharpZipLib.Core;
    using ICSharpCode.SharpZipLib.Zip;


    /// <summary>
    /// 从一个bundle包中读取图属
    /// </summary>
    internal class TilePackageReader : IDisposable
    {
        /// <summary>
        /// Keyed by the 11-character tile name, so a duplicate name in an index makes
        /// Dictionary.Add throw.
        /// </summary>
        private Dictionary<string, IndexItem> items = new Dictionary<string, IndexItem>();
        private bool isDisposed;
        /// <summary>
        /// Pool of open package streams; Read reuses them instead of reopening the file for every
        /// tile.
        /// </summary>
        private ConcurrentStack<FileStream> packageStreamStack = new ConcurrentStack<FileStream>();
        private string packagename;

        /// <summary>
        /// The tile package (.tpk) as a file stream and as a zip archive (TPKMapProvider).
        /// </summary>
        private Stream packageStream;
        private ZipFile package;
        private ConcurrentDictionary<string, TilePackageIndexFile> indexFiles = new ConcurrentDictionary<string, TilePackageIndexFile>();
        private ConcurrentDictionary<string, long> entryStarts = new ConcurrentDictionary<string, long>();

        /// <summary>
        /// Reads a tile package: a zip archive holding conf.xml (the tiling scheme) and conf.cdi
        /// (the extent) at its root, and its tiles in compact bundles below _alllayers, a folder a
        /// level (L00, L01… by LevelID), each bundle PacketSize by PacketSize tiles, named after
        /// its first row and column in hex (R0080C0100.bundle) with its index beside it (.bundlx).
        /// A .bundlx is a 16-byte header, then one 5-byte little-endian record a tile, column by
        /// column: the place in the .bundle of the tile's 4-byte little-endian length, which its
        /// bytes follow (no tile: a record before the tiles, or a length of 0). A .bundle is a
        /// header of Constants.INDEX_FILE_OFFSET bytes, then the tiles. Bundles are stored
        /// uncompressed in the archive, so tiles are read straight from the file.
        /// </summary>
        public TilePackageReader(Stream packageStream, ZipFile package)
        {
            this.packageStream = packageStream;
            this.package = package;
            this.TileScheme = new TilePackageTileScheme(this.LoadXml("conf.xml"), this.LoadXml("conf.cdi"));
        }

        /// <summary>
        /// The package's levels, bundle size and extent.
        /// </summary>
        public TilePackageTileScheme TileScheme { get; private set; }

        /// <summary>
        /// The .bundlx of the bundle at that place (bundles counted from the origin) of the level
        /// at that index of TileScheme.LodInfos; null when the package has none.
        /// </summary>
        internal ZipEntry FindCacheIndexFileEntry(int level, long bundleRow, long bundleColumn)
        {
            int size = this.TileScheme.PacketSize;
            return this.package.GetEntry(string.Format("_alllayers/L{0:00}/R{1:x4}C{2:x4}.bundlx",
                this.TileScheme.LodInfos[level].LevelID, bundleRow * size, bundleColumn * size));
        }

        /// <summary>
        /// The bundle index of that name, read once.
        /// </summary>
        internal TilePackageIndexFile GetIndexFile(string name)
        {
            return this.indexFiles.GetOrAdd(name, key =>
            {
                ZipEntry index = this.package.GetEntry(key);
                byte[] records = new byte[index.Size];
                using (Stream stream = this.package.GetInputStream(index))
                {
                    StreamUtils.ReadFully(stream, records);
                }
                return new TilePackageIndexFile(this, index, this.package.GetEntry(Path.ChangeExtension(key, ".bundle")), records);
            });
        }

        /// <summary>
        /// The number of the tile's record in its bundle's index (columns of packetSize tiles).
        /// </summary>
        internal long GetTileIndex(int level, long row, long column, int packetSize)
        {
            return (column % packetSize) * packetSize + row % packetSize;
        }

        /// <summary>
        /// Reads the tile's record from the index and checks that the tile it places lies within
        /// the bundle, so a damaged index never reads another file of the package.
        /// </summary>
        internal void ReadIndexFile(TilePackageIndexFile indexFile, ZipEntry indexEntry, long tileIndex, int size)
        {
            long end = indexFile.GetTileOffset(tileIndex) + 4 + size;
            if (end > indexFile.CacheFile.Size)
            {
                throw new InvalidDataException(indexEntry.Name + " places tile " + tileIndex + " past the end of " + indexFile.CacheFile.Name + ".");
            }
        }

        /// <summary>
        /// The count bytes of the tile at that place of the bundle's tiles (after its header),
        /// which follow the tile's length.
        /// </summary>
        internal byte[] ReadPackageFile(ZipEntry bundle, long tilePosition, int count)
        {
            return this.ReadEntry(bundle, Constants.INDEX_FILE_OFFSET + tilePosition + 4, count);
        }

        /// <summary>
        /// count bytes at that place of an uncompressed file of the package, read from the
        /// package's file stream.
        /// </summary>
        internal byte[] ReadEntry(ZipEntry entry, long position, int count)
        {
            byte[] buffer = new byte[count];
            lock (this.packageStream)
            {
                // The entry's bytes follow its local header (30 bytes, its name and extra field).
                long start = this.entryStarts.GetOrAdd(entry.Name, name =>
                {
                    byte[] header = new byte[30];
                    this.packageStream.Position = entry.Offset;
                    StreamUtils.ReadFully(this.packageStream, header);
                    return entry.Offset + 30 + BitConverter.ToUInt16(header, 26) + BitConverter.ToUInt16(header, 28);
                });
                this.packageStream.Position = start + position;
                StreamUtils.ReadFully(this.packageStream, buffer);
            }
            return buffer;
        }

        private XmlDocument LoadXml(string name)
        {
            XmlDocument doc = new XmlDocument();
            using (Stream stream = this.package.GetInputStream(this.package.GetEntry(name)))
            {
                doc.Load(stream);
            }
            return doc;
        }

        public TilePackageReader(string path)
        {
            // A missing path leaves the reader with no entries rather than throwing.
            if (File.Exists(path))
            {
                this.LoadIndex(path);
            }
        }

        public void Dispose()
        {
            if (!this.isDisposed)
            {
                // The lock stops two Dispose calls from both draining the stack at once.
                lock (this.packageStreamStack)
                {
                    while (this.packageStreamStack.Count > 0)
                    {
                        FileStream stream;
                        if (this.packageStreamStack.TryPop(out stream))
                        {
                            stream.Close();
                        }
                    }
                    this.isDisposed = true;
                }
            }
        }

        internal bool FileExists(string filename)
        {
            // packagename is used as a format string, with the file name in {0}.
            return File.Exists(string.Format(this.packagename, filename, 0));
        }

        internal long GetBundlxOffset(int level, long row, long column, int packetSize)
        {
            // Worked example: level 5, packetSize 3 gives (1<<2)*4 = 16. With row 0 and column 0
            // the result is 32+0+0+16+1 = 49.
            int num = (1 << ((level - packetSize) % 8)) * 4;
            // Example: row 200 gives 200/128+2 = 3, while row 128 gives 128/128+1 = 2.
            int num2 = row % 128L == 0L ? ((int)((row / 128L) + 1L)) : ((int)((row / 128L) + 2L));
            int num3 = column % 128L == 0L ? ((int)((column / 128L) + 1L)) : ((int)((column / 128L) + 2L));
            return (((num * 2) + (((num2 - 1) * num) + ((num3 - 1) * 4))) + 0x10L) + 1L;
        }

        private void LoadIndex(string path)
        {
            if (string.IsNullOrEmpty(this.packagename))
            {
                this.packagename = path;
            }
            byte[] buffer;
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read, 2048, FileOptions.RandomAccess))
            {
                buffer = new byte[stream.Length];
                stream.Read(buffer, 0, buffer.Length);
            }
            ushort headerLength = BitConverter.ToUInt16(buffer, 0x10);
            uint num2 = BitConverter.ToUInt32(buffer, 0x15);
            // Index entries fill the rest of the file after the header plus 0x19 bytes.
            int length = buffer.Length - (headerLength + 0x19);
            byte[] destinationArray = new byte[length];
            Array.Copy(buffer, buffer.Length - length, destinationArray, 0, length);
            int startIndex = 0;
            do
            {
                // Each entry is 19 bytes: an 11-character name followed by an 8-byte offset.
                IndexItem item = new IndexItem(Encoding.Default.GetString(destinationArray, startIndex, 11), BitConverter.ToInt64(destinationArray, startIndex + 11));
                // The tile length is built from the byte at offset+4 times 0x10000, plus the byte
                // at offset+6.
                item.length = buffer[(int)(item.offset + 4L)];
                item.length = item.length * 0x10000;
                item.length += buffer[(int)(item.offset + 6L)];
                this.items.Add((string)item.key, item);
                startIndex += 0x13;
                num2--;
            }
            while (num2 > 0);
        }

        /// <summary>
        /// count must be positive, or the method throws.
        /// </summary>
        internal byte[] Read(string filename, long offset, int count)
        {
            if (count <= 0)
            {
                throw new Exception("不正确的buffer大小");
            }
            byte[] buffer = new byte[count];
            FileStream item = null;
            if (!this.packageStreamStack.TryPop(out item))
            {
                item = new FileStream(string.Format(this.packagename, filename, 0), FileMode.Open, FileAccess.Read, FileShare.Read, 4096);
            }
            // After the seek and read, the stream goes back into the pool for reuse.
            lock (item)
            {
                item.Position = offset;
                item.Read(buffer, 0, count);
                this.packageStreamStack.Push(item);
            }
            return buffer;
        }

        public IEnumerable<string> Filenames
        {
            get
            {
                foreach (KeyValuePair<string, IndexItem> entry in this.items)
                {
                    string key = (string)entry.Value.key;
                    // Characters 1–2 hold the level in hex. The all-zero key maps to level 0.
                    string levelName = (key == "0000000000") ? "0" : (Convert.ToInt32(key.Substring(1, 2), 0x10) + "");
                    // Characters 7–9 (hex) become the first path segment, and characters 3–6 (hex)
                    // become the file name.
                    int num = Convert.ToInt32(key.Substring(7, 3), 0x10);
                    int num2 = Convert.ToInt32(key.Substring(3, 4), 0x10);
                    yield return string.Concat(new object[] { levelName, "/", num, "/", num2, ".png" });
                }
            }
        }

        private class IndexItem
        {
            public long offset;
            public uint length;
            public object x;
            public object z;
            public long y;
            public object key;

            public IndexItem(string name, long offset)
            {
                this.offset = offset;
                this.key = name;
                this.x = name.Substring(1, 2);
                this.z = name.Substring(3, 4);
                // Here y is parsed as hex, as Filenames parses the same characters.
                this.y = Convert.ToInt64(name.Substring(7, 3), 0x10);
            }
        }
    }
}
