namespace GalbeRo.MapProviders
{
   using System;
   using System.Collections.Generic;
   using System.IO;
   using System.Net.Sockets;
   using System.Net;

   using System.Net.Security;
   using GalbeRo.Util;
   using GalbeRo.Projections;
   using GalbeRo.Internals;
   using GalbeRo.EG;

   /// <summary>
   /// Derived sources must supply Id, Projection, Overlays and GetTileImage; the rest has shared
   /// defaults.
   /// </summary>
   public abstract partial class GalbeRoProvider : ProviderBase
   {
      RectLatLng bounds = new RectLatLng(85, -180, 360, 170);
      public abstract Guid Id
      {
         get;
      }

      public readonly int DbId;

      public Nullable<RectLatLng> Area = null;
      public int MinZoom = 1;
      /// <summary>
      /// Nullable, so a source can leave the upper zoom limit unset; the default range is 1 to 17.
      /// </summary>
      public Nullable<int> MaxZoom = 17;

      /// <summary>
      /// These web settings are static and shared by all providers, so changing the proxy,
      /// credentials or user agent affects every instance at once.
      /// </summary>
      public static IWebProxy WebProxy;
      public static bool IsSocksProxy;
      public static ICredentials Credential;
      public static string UserAgent;
      public static int TimeoutMs;

      public string HostUrl;
      public string RefererUrl;
      public string Copyright;
      public string Cookie;
      public string XRequestedWith;
      public string XFlashVersion;
      public string Token;
      public bool InvertedAxisY;

      public static PureImageProxy TileImageProxy;
      public GalbeRo.CommonTypes.VisualStyle TileEffect;

      private string[] serverWords;

      static bool tdtKeyLoaded = false;
      static string tdtKey = string.Empty;
      static Dictionary<int, string> tdtCookies = new Dictionary<int, string>();
      static bool gveKeyLoaded = false;
      static string gveKey = string.Empty;
      static readonly string sessionTag = string.Empty;
      static readonly string sessionSuffix = string.Empty;


      public abstract PureProjection Projection
      {
         get;
      }

      public abstract GalbeRoProvider[] Overlays
      {
         get;
      }


      public string GetImageFormat()
      {
         return null;
      }


      public abstract PureImage GetTileImage(GPoint pos, int zoom);

      /// <summary>
      /// Static list, shared across all provider instances.
      /// </summary>
      static readonly List<GalbeRoProvider> Providers = new List<GalbeRoProvider>();

      public virtual bool IsEmptyAreaNotReturnData
      {
         get {return true; }
      }

      private bool _isInitialized = false;


      public virtual OffsetType OffsetType
      {
         get { return default(OffsetType); }
      }

      /// <summary>
      /// The area the source has tiles for; the Web Mercator world unless a source says less.
      /// </summary>
      public virtual RectLatLng Bounds
      {
         get { return bounds; }
         set { bounds = value; }
      }

      /// <summary>
      /// Protected, so only derived provider classes can create instances.
      /// </summary>
      protected GalbeRoProvider()
      {
         // The tile caches key each source's tiles by this number, so it follows from the Id,
         // which derived sources set in their field initializers, before this body runs.
         DbId = Math.Abs(Id.GetHashCode());
      }

      /// <summary>
      /// Runs once, before the first use of the type, so these defaults apply to every provider
      /// until a caller assigns the static fields.
      /// </summary>
      static GalbeRoProvider()
      {
         GalbeRoProvider.WebProxy = EmptyWebProxy.Instance;
         GalbeRoProvider.IsSocksProxy = false;
         GalbeRoProvider.Credential = null;

         // One user agent is built per process from random parts; upper bounds are exclusive, so
         // an example is "AppleWebKit/23.4.<year-2>.7.15", with the year part always between four
         // years and one year before the current year.
         GalbeRoProvider.UserAgent = "Mozilla/5.0 (Windows; U; Windows NT 5.2; zh-CN;) AppleWebKit/"
            + Stuff.random.Next(10, 39) + "."
            + Stuff.random.Next(1, 10) + "."
            + Stuff.random.Next(DateTime.Now.Year - 4, DateTime.Now.Year) + "."
            + Stuff.random.Next(12) + "."
            + Stuff.random.Next(30);

         // 3000 ms, that is three seconds per request.
         GalbeRoProvider.TimeoutMs = 1000 * 3;

         GalbeRoProvider.language = LanguageType.English;

         GalbeRoProvider.TileImageProxy = null;
      }

      public bool IsInitialized
      {
         get { return _isInitialized; }
         set { _isInitialized = value; }
      }

      public virtual bool OnInitialized()
      {
         return true;
      }
      public void InitTdtKey(ref string key, ref Dictionary<int, string> cookies)
      {
      }
      public void InitGVEKey(ref string key)
      {
         return;
      }

      public static string LanguageStr
      {
         get
         {
            switch (language)
            {
               case LanguageType.English:
               default:
                  return "en";
            }
         }
      }

      static LanguageType language;

      public static LanguageType Language
      {
         get { return language; }
         set { language = value; }
      }

      /// <summary>
      /// True for a source whose tiles the map manager must not keep in its caches (e.g. tiles
      /// read from a local file); other sources' tiles are cached.
      /// </summary>
      public virtual bool BypassCache
      {
         get { return false; }
      }


      /// <summary>
      /// Whether an answer holds a tile: its content type names an image or raw bytes. A server
      /// with no tile for a place often answers with a page or a message instead.
      /// </summary>
      protected virtual bool CheckTileImageHttpResponse(WebResponse response)
      {
         string type = response.ContentType ?? string.Empty;
         return type.StartsWith("image", StringComparison.OrdinalIgnoreCase)
            || type.StartsWith("application/octet-stream", StringComparison.OrdinalIgnoreCase);
      }

      /// <summary>
      /// The downloaded tile a with this source's TileEffect applied; a itself when it has none.
      /// </summary>
      MemoryStream ConvertStream(MemoryStream a)
      {
         return TileEffect == null ? a : ApplyTileEffect(a, TileEffect);
      }

      /// <summary>
      /// Sets the header name to value; an empty value sends no such header.
      /// </summary>
      public void SetHeaderValue(WebHeaderCollection header, string name, string value)
      {
         if (!string.IsNullOrEmpty(value))
         {
            header[name] = value;
         }
      }

      /// <summary>
      /// A Google tile: fetched like any other tile.
      /// </summary>
      public PureImage GetGoogleTileImageUsingHttp(string url)
      {
         return GetTileImageUsingHttp(url);
      }


      /// <summary>
      /// Fetches the tile at url with the shared web settings and this source's headers, applies
      /// TileEffect and reads it through TileImageProxy. isWebP (optional, false by default) asks
      /// for WebP and keeps WebP bytes that can't be decoded. Null when the answer is not an
      /// image; an HTTP error answer or a failed connection throws its WebException.
      /// </summary>
      public PureImage GetTileImageUsingHttp(string url, bool isWebP = false)
      {
         HttpWebRequest request = CreateRequest(url);
         request.Accept = isWebP ? "image/webp,*/*" : "*/*";
         using (WebResponse response = request.GetResponse())
         {
            if (!CheckTileImageHttpResponse(response))
            {
               return null;
            }
            return TileImageProxy.FromStream(ConvertStream(ReadBody(response)), true, isWebP);
         }
      }


      /// <summary>
      /// The text at url, fetched like a tile and read in the character set the answer names
      /// (UTF-8 when it names none). An HTTP error answer throws its WebException.
      /// </summary>
      public string GetContentUsingHttp(string url)
      {
         using (WebResponse response = CreateRequest(url).GetResponse())
         {
            return ReadText(response);
         }
      }

      public PureImage GetGETileImageUsingHttp(string url)
      {
         return null;
      }


      public PureImage GetGETileTerrainUsingHttp(GPoint pos, int zoom, string tileUrl, string q2Url, Q2FileReader q2FileReader, Q2ContentReader q2ContentReader)
      {
         return null;
      }

      /// <summary>
      /// The part of "Galileo" that some tile servers expect with each tile, as long as the
      /// server number of the tile.
      /// </summary>
      public string GetServerWord(GPoint pos, int max)
      {
         return "Galileo".Substring(0, GetServerNum(pos, max));
      }

      /// <summary>
      /// Spreads tiles over max servers: neighbouring tiles go to different servers.
      /// </summary>
      public static int GetServerNum(GPoint pos, int max)
      {
         return (int)(pos.X + 2 * pos.Y) % max;
      }


      public override int GetHashCode()
      {
         return DbId;
      }

      public override bool Equals(object obj)
      {
         GalbeRoProvider other = obj as GalbeRoProvider;
         return other != null && IsSameProvider(other);
      }

      public override string ToString()
      {
         return Name;
      }

      private bool IsSameProvider(GalbeRoProvider other)
      {
         return Id == other.Id;
      }
   }
}
