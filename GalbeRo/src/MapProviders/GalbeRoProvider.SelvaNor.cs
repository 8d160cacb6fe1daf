namespace GalbeRo.MapProviders
{
   using System;
   using System.IO;
   using System.Net;

   /// <summary>
   /// Members the SelvaNor city sources call: retry and tile-grid helpers, cache expiry, the map
   /// manager's tile caches, and a plain byte download with the shared web settings.
   /// </summary>
   public abstract partial class GalbeRoProvider
   {
      /// <summary>
      /// Letters of the mirror hosts a source may spread its requests over (a, b, c, d).
      /// </summary>
      public static readonly string ServerLetters = "abcd";

      /// <summary>
      /// The kind of tiles this source serves; the plain street map (0) unless set.
      /// </summary>
      public MapType MapType { get; set; }

      /// <summary>
      /// When the tiles this source stores in the cache go stale; a time not in the future means
      /// no limit.
      /// </summary>
      public DateTime ExpireTime;

      /// <summary>
      /// When tiles fetched because the cache held nothing for them go stale.
      /// </summary>
      public DateTime ExpireTimeOnCacheIsEmpty;

      /// <summary>
      /// The last tile address this source requested.
      /// </summary>
      public string Lasturl;

      /// <summary>
      /// How many passes a source makes over its servers before giving up on a tile.
      /// </summary>
      public int RetryCount = 3;

      /// <summary>
      /// Tiles along one side of the grid at this zoom: 2 to the power zoom.
      /// </summary>
      public static int NumTiles(int zoom)
      {
         return 1 << zoom;
      }

      /// <summary>
      /// value modulo n, always in 0..n-1, so a column or row left or right of the grid folds
      /// back into it (e.g. -1 modulo 8 is 7).
      /// </summary>
      public static long LongMod(long value, long n)
      {
         long r = value % n;
         return r < 0 ? r + n : r;
      }

      /// <summary>
      /// Fetches the tile at an address pattern from SelvaNorMapHelper.GetUrlFormat, filling its
      /// slots with language ({0}), version ({1}) and layer ({2}).
      /// </summary>
      public PureImage GetTileImageUsingHttp2(GPoint pos, int zoom, string language, string urlFormat, string version, string layer)
      {
         string url = string.Format(urlFormat, language, version, layer);
         return GetTileImageUsingHttp(url);
      }

      /// <summary>
      /// The tile of this source (id is its Id; its tiles are kept under its DbId) at pos and zoom
      /// if the map manager's caches hold it, else null (always null while the manager reads
      /// from the server only). When the held bytes cannot be read as an image, returns null and
      /// gives the reason in error.
      /// </summary>
      public PureImage TryGetTileFromCache(Guid id, GPoint pos, int zoom, string url, out Exception error)
      {
         error = null;
         byte[] data = Singleton<AZMaps>.Instance.GetTileFromCaches(DbId, pos, zoom);
         if (data == null)
         {
            return null;
         }
         try
         {
            return GetTileImageFromStream(new MemoryStream(data), id);
         }
         catch (Exception ex)
         {
            error = ex;
            return null;
         }
      }

      /// <summary>
      /// Keeps the first length bytes of data as the tile of this source (id is its Id) at pos and
      /// zoom in the map manager's caches: in memory until expireTime, or when that is null until
      /// ExpireTime if it lies in the future, else with no time limit; on disk until the cache is
      /// cleared.
      /// </summary>
      public void PutTileToCache(Guid id, GPoint pos, int zoom, string url, byte[] data, int length, DateTime? expireTime)
      {
         byte[] tile = new byte[length];
         Array.Copy(data, tile, length);
         DateTime until = expireTime ?? ExpireTime;
         DateTimeOffset expiry = until > DateTime.Now ? new DateTimeOffset(until) : DateTimeOffset.MaxValue;
         Singleton<AZMaps>.Instance.PutTileToCaches(DbId, pos, zoom, tile, expiry);
      }

      /// <summary>
      /// Downloads url with this source's referer and cookie and the shared web settings, and
      /// returns the bytes of the answer. A failed request throws its WebException.
      /// </summary>
      public byte[] SendRequest(string url)
      {
         return DownloadData(url, RefererUrl, Cookie);
      }

      /// <summary>
      /// Reads a tile of source id from the bytes in stream, through TileImageProxy.
      /// </summary>
      public PureImage GetTileImageFromStream(MemoryStream stream, Guid id)
      {
         return TileImageProxy.FromStream(stream);
      }

      /// <summary>
      /// One GET of url through WebProxy with Credential, UserAgent and TimeoutMs; referer and
      /// cookie are sent when given. Returns the whole answer body.
      /// </summary>
      internal static byte[] DownloadData(string url, string referer, string cookie)
      {
         using (WebResponse response = CreateRequest(url, referer, cookie).GetResponse())
         {
            return ReadBody(response).ToArray();
         }
      }
   }
}
