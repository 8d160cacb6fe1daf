using System;
using System.IO;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// Where the global Tianditu sources hand the tiles they download. A tile is kept, in the map
    /// manager's memory cache, under the source's Id, its zoom, x, y and format, so a later
    /// download of the same tile that comes back empty can still be answered.
    /// </summary>
    public class TilesStore
    {
        /// <summary>
        /// The one store every source shares.
        /// </summary>
        public static readonly TilesStore Instance = new TilesStore();

        TilesStore()
        {
        }

        /// <summary>
        /// Reads the tile from stream (which the caller disposes as soon as this returns) and gives
        /// it back as an image. When keep is true the bytes are also kept, and a call for the same
        /// tile whose stream is empty gets the kept copy. Null when there is neither, or no image
        /// proxy is set.
        /// </summary>
        public PureImage GetImageFrom(Guid id, GPoint pos, int zoom, string format, bool keep, MemoryStream stream)
        {
            string key = string.Format("{0}/{1}/{2}/{3}.{4}", id, zoom, pos.X, pos.Y, format);

            byte[] data = stream != null ? stream.ToArray() : null;
            if (data == null || data.Length == 0)
            {
                data = keep ? Singleton<AZMaps>.Instance.MemoryCache.Get(key) : null;
                if (data == null)
                {
                    return null;
                }
            }
            else if (keep)
            {
                Singleton<AZMaps>.Instance.MemoryCache.Add(key, data, DateTimeOffset.MaxValue);
            }

            PureImageProxy proxy = GalbeRoProvider.TileImageProxy;
            if (proxy == null)
            {
                return null;
            }
            return proxy.FromStream(new MemoryStream(data));
        }
    }
}
