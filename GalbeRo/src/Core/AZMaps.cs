using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GalbeRo.Internals;
using GalbeRo.MapProviders;

namespace GalbeRo
{
    /// <summary>
    /// The map manager every map control and download shares (Singleton&lt;AZMaps&gt;.Instance):
    /// how tiles are read and where they come from, and the tile caches.
    /// </summary>
    public class AZMaps
    {
        /// <summary>
        /// Where tiles come from.
        /// </summary>
        public AccessMode Mode = AccessMode.ServerAndCache;

        /// <summary>
        /// Whether tiles are also kept in, and read from, MemoryCache.
        /// </summary>
        public bool UseMemoryCache = true;

        /// <summary>
        /// Tiles read lately, as the bytes they came in.
        /// </summary>
        public readonly TileMemoryCache MemoryCache = new TileMemoryCache();

        /// <summary>
        /// The tile database on this machine, in CacheLocation.
        /// </summary>
        public SQLiteTileCache PrimaryCache { get; private set; }

        /// <summary>
        /// A second tile database (e.g. one shared by several machines), read after the primary
        /// and written with it; none unless set.
        /// </summary>
        public SQLiteTileCache SecondaryCache;

        string cacheLocation;

        /// <summary>
        /// The folder of the caches, ending with a path separator: the tile database and beside it
        /// the POI cache and the kept web answers (Cache). Setting it moves the primary cache there.
        /// </summary>
        public string CacheLocation
        {
            get { return cacheLocation; }
            set
            {
                cacheLocation = value.EndsWith(Path.DirectorySeparatorChar.ToString()) ? value : value + Path.DirectorySeparatorChar;
                PrimaryCache = new SQLiteTileCache(cacheLocation + "TileCache.db");
            }
        }

        /// <summary>
        /// Tiles fetched from the servers, waiting to be written to the tile databases.
        /// </summary>
        readonly Queue<TileToCache> tileCacheQueue = new Queue<TileToCache>();

        /// <summary>
        /// Whether a thread is writing tileCacheQueue to the databases.
        /// </summary>
        bool tileCaching;

        static AZMaps()
        {
            // Tiles are read as Windows Forms images unless something else asked first.
            if (GalbeRoProvider.TileImageProxy == null)
            {
                GalbeRoProvider.TileImageProxy = DefaultImageProxy.Instance;
            }
        }

        /// <summary>
        /// The caches live in the user's local application data, folder GalbeRo, until
        /// CacheLocation is set.
        /// </summary>
        public AZMaps()
        {
            CacheLocation = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GalbeRo");
        }

        /// <summary>
        /// A manager for a one-off job, of its own: it reads from the server only and keeps
        /// nothing, so what the job fetches doesn't fill the caches the maps share.
        /// </summary>
        public AZMaps GetOneOffMap()
        {
            return new AZMaps { Mode = AccessMode.ServerOnly, UseMemoryCache = false };
        }

        /// <summary>
        /// The tile of provider at pos and zoom, or null; the error, if fetching failed, is in
        /// result. ServerAndCache reads the caches first (memory, primary, secondary) and keeps
        /// what the server sends; ServerOnly asks the server only; CacheOnly reads the caches
        /// only. A source that bypasses the cache is always asked itself.
        /// </summary>
        public PureImage GetImageFrom(GalbeRoProvider provider, GPoint pos, int zoom, out Exception result)
        {
            result = null;
            try
            {
                bool cached = Mode != AccessMode.ServerOnly && !provider.BypassCache;
                if (cached)
                {
                    byte[] tile = GetTileFromCaches(provider.DbId, pos, zoom);
                    PureImage image = tile == null ? null : GalbeRoProvider.TileImageProxy.FromStream(new MemoryStream(tile));
                    if (image != null || Mode == AccessMode.CacheOnly)
                    {
                        return image;
                    }
                }
                PureImage fetched = provider.GetTileImage(pos, zoom);
                if (cached && fetched != null && fetched.Data != null)
                {
                    PutTileToCaches(provider.DbId, pos, zoom, fetched.Data.ToArray(), DateTimeOffset.MaxValue);
                }
                return fetched;
            }
            catch (Exception ex)
            {
                result = ex;
                return null;
            }
        }

        /// <summary>
        /// The kept tile of the source with DbId dbId: from memory, else from the primary, else the
        /// secondary cache (then kept in memory too). Null when none holds it, or while Mode is
        /// ServerOnly.
        /// </summary>
        public byte[] GetTileFromCaches(int dbId, GPoint pos, int zoom)
        {
            if (Mode == AccessMode.ServerOnly)
            {
                return null;
            }
            string key = TileKey(dbId, pos, zoom);
            byte[] tile = UseMemoryCache ? MemoryCache.Get(key) : null;
            if (tile != null)
            {
                return tile;
            }
            tile = PrimaryCache.GetImageFromCache(dbId, pos, zoom);
            if (tile == null && SecondaryCache != null)
            {
                tile = SecondaryCache.GetImageFromCache(dbId, pos, zoom);
            }
            if (tile != null && UseMemoryCache)
            {
                MemoryCache.Add(key, tile, DateTimeOffset.MaxValue);
            }
            return tile;
        }

        /// <summary>
        /// Keeps tile as the tile of the source with DbId dbId: in memory until expires (a tile
        /// already there stays), and in the tile databases, which a background thread writes.
        /// Nothing is kept while Mode is ServerOnly.
        /// </summary>
        public void PutTileToCaches(int dbId, GPoint pos, int zoom, byte[] tile, DateTimeOffset expires)
        {
            if (Mode == AccessMode.ServerOnly)
            {
                return;
            }
            string key = TileKey(dbId, pos, zoom);
            if (UseMemoryCache)
            {
                MemoryCache.Add(key, tile, expires);
            }
            lock (tileCacheQueue)
            {
                tileCacheQueue.Enqueue(new TileToCache { DbId = dbId, Pos = pos, Zoom = zoom, Tile = tile });
                if (tileCaching)
                {
                    return;
                }
                tileCaching = true;
            }
            ThreadPool.QueueUserWorkItem(CacheTiles);
        }

        /// <summary>
        /// Stops writing fetched tiles to the tile databases: the tiles still waiting are dropped
        /// (the one being written is finished).
        /// </summary>
        public void CancelTileCaching()
        {
            lock (tileCacheQueue)
            {
                tileCacheQueue.Clear();
            }
        }

        /// <summary>
        /// Compacts a tile database after tiles were deleted from it: the one in file, or the
        /// primary cache when file is empty.
        /// </summary>
        public void OptimizeMapDb(string file)
        {
            (string.IsNullOrEmpty(file) ? PrimaryCache : new SQLiteTileCache(file)).Vacuum();
        }

        /// <summary>
        /// Writes the waiting tiles to the primary and secondary caches until none is left.
        /// </summary>
        void CacheTiles(object state)
        {
            while (true)
            {
                TileToCache item;
                lock (tileCacheQueue)
                {
                    if (tileCacheQueue.Count == 0)
                    {
                        tileCaching = false;
                        return;
                    }
                    item = tileCacheQueue.Dequeue();
                }
                PrimaryCache.PutImageToCache(item.Tile, item.DbId, item.Pos, item.Zoom);
                if (SecondaryCache != null)
                {
                    SecondaryCache.PutImageToCache(item.Tile, item.DbId, item.Pos, item.Zoom);
                }
            }
        }

        /// <summary>
        /// The memory cache's key of a tile: "dbId/zoom/x/y".
        /// </summary>
        static string TileKey(int dbId, GPoint pos, int zoom)
        {
            return dbId + "/" + zoom + "/" + pos.X + "/" + pos.Y;
        }

        /// <summary>
        /// A fetched tile waiting to be written to the tile databases.
        /// </summary>
        class TileToCache
        {
            public int DbId;
            public GPoint Pos;
            public int Zoom;
            public byte[] Tile;
        }
    }
}
