using System;
using System.Collections.Concurrent;

namespace GalbeRo.CommonUtil
{
    /// <summary>
    /// The server's in-memory caches.
    /// </summary>
    public static class ContainerCache
    {
        /// <summary>
        /// Rendered responses (tiles, capabilities) by request key.
        /// </summary>
        public static readonly OutputCacheStore OutputCache = new OutputCacheStore();
    }

    /// <summary>
    /// A key/value store whose entries expire at a given time. A null value may be stored (an
    /// empty tile is remembered as such), so Fetch gives null both for "absent" and for "stored
    /// empty".
    /// </summary>
    public class OutputCacheStore
    {
        private readonly ConcurrentDictionary<string, Tuple<object, DateTimeOffset>> entries =
            new ConcurrentDictionary<string, Tuple<object, DateTimeOffset>>();

        /// <summary>
        /// The stored value, or null when the key is absent or its entry has expired (an expired
        /// entry is dropped).
        /// </summary>
        public object Fetch(string key)
        {
            Tuple<object, DateTimeOffset> entry;
            if (!entries.TryGetValue(key, out entry))
            {
                return null;
            }
            if (entry.Item2 <= DateTimeOffset.Now)
            {
                entries.TryRemove(key, out entry);
                return null;
            }
            return entry.Item1;
        }

        /// <summary>
        /// Stores or replaces a value until the expiry time.
        /// </summary>
        public void Set(string key, object value, DateTimeOffset expires)
        {
            entries[key] = Tuple.Create(value, expires);
        }

        /// <summary>
        /// Drops every entry, e.g. once a service is removed, so its name serves no old tiles.
        /// </summary>
        public void Clear()
        {
            entries.Clear();
        }
    }
}
