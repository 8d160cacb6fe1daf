namespace GalbeRo.MapProviders
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;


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
                // Here y is parsed as decimal, whereas Filenames parses the same characters as
                // hex.
                this.y = Convert.ToInt64(name.Substring(7, 3));
            }
        }
    }
}
