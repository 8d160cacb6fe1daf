using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Caching;

namespace GalbeRo
{
    /// <summary>
    /// Tiles (and other downloaded images) kept in memory under a key, as the bytes they came in.
    /// The least used go first when memory runs short.
    /// </summary>
    public class TileMemoryCache
    {
        readonly MemoryCache cache = new MemoryCache("GalbeRoTiles");

        /// <summary>
        /// The bytes kept under key, or null.
        /// </summary>
        public byte[] Get(string key)
        {
            return cache.Get(key) as byte[];
        }

        /// <summary>
        /// Keeps data under key until expires; bytes already kept under key stay as they are.
        /// </summary>
        public void Add(string key, byte[] data, DateTimeOffset expires)
        {
            cache.Add(key, data, expires);
        }

        /// <summary>
        /// Drops everything kept.
        /// </summary>
        public void Clear()
        {
            foreach (KeyValuePair<string, object> item in cache.ToList())
            {
                cache.Remove(item.Key);
            }
        }
    }
}
