namespace GalbeRo.MapProviders
{
   using System;
   using System.Collections.Generic;
   using System.Net;

   /// <summary>
   /// What the Tianditu sources call on the provider base: the host number and secure switch of
   /// the regional sources, the tile fetches that take a referer or a try count, and the tile
   /// addresses of the global Tianditu layers in the Web Mercator ("w") and geographic ("c") tile
   /// matrix sets.
   /// </summary>
   public abstract partial class GalbeRoProvider
   {
      /// <summary>
      /// Host number the regional Tianditu sources put in their t{n} and a{n} host names. Their
      /// static constructors read it once, so a process keeps one host; it is picked at random
      /// among the seven mirrors t0 to t6, so that separate runs spread over them.
      /// </summary>
      protected static readonly int CurrentId = Stuff.random.Next(0, 7);

      /// <summary>
      /// When true, the sources that have a secure template (SecureUrlFormat1) take it at every
      /// zoom instead of choosing by zoom level. Off by default.
      /// </summary>
      public static bool SecureProtocol;

      /// <summary>
      /// Default address of the global Tianditu layers in the Web Mercator tile matrix set, used
      /// while TiandituProviderBase3857.UrlFormat is unset. Placeholders as in
      /// TiandituProviderBase4326.UrlFormat: {0} server number, {1} layer code, {2} x, {3} y,
      /// {4} zoom level; the key follows "tk=".
      /// </summary>
      static readonly string TiandituUrlFormat3857 = "https://t{0}.tianditu.gov.cn/DataServer?T={1}_w&x={2}&y={3}&l={4}&tk=";

      /// <summary>
      /// Tianditu layer code of each global source that builds its address here: vec (vector),
      /// cva (vector labels), img (imagery), cia (imagery labels), ter (terrain), cta (terrain
      /// labels). A derived source takes the layer of its nearest listed base.
      /// </summary>
      static readonly Dictionary<Type, string> tiandituLayers = new Dictionary<Type, string>
      {
         { typeof(TiandituMapProvider4326), "vec" },
         { typeof(TiandituAnnoMapProvider4326), "cva" },
         { typeof(TiandituSatelliteMapProvider4326), "img" },
         { typeof(TiandituTerrainMapProvider4326), "ter" },
         { typeof(TiandituTerrainMapProviderWithAnno4326), "ter" },
         { typeof(TiandituLabelsProvider4326), "cta" },
         { typeof(TiandituMapProviderWithAnno4326), "cva" },
         { typeof(TiandituSatelliteMapProviderWithAnno4326), "cia" },
         { typeof(TiandituMapProvider3857), "vec" },
         { typeof(TiandituAnnoMapProvider3857), "cva" },
         { typeof(TiandituTerrainMapProvider3857), "ter" },
         { typeof(TiandituMapProviderWithAnno3857), "cva" },
         { typeof(TiandituSatelliteMapProviderWithAnno3857), "cia" },
         { typeof(TiandituRoadMapProvider4326), "vec" },
         { typeof(TiandituRoadMapProvider3857), "vec" },
      };

      /// <summary>
      /// Fetches a tile, sending referer as the Referer header; an empty referer leaves
      /// RefererUrl as it is.
      /// </summary>
      public PureImage GetTileImageUsingHttp(string url, string referer)
      {
         if (!string.IsNullOrEmpty(referer))
         {
            RefererUrl = referer;
         }
         return GetTileImageUsingHttp(url);
      }

      /// <summary>
      /// Fetches a tile, trying up to tryCount times (at least once) until an image comes back;
      /// when the last try fails, its WebException is thrown.
      /// </summary>
      public PureImage GetTileImageUsingHttp(string url, int tryCount)
      {
         for (int i = 1; ; i++)
         {
            try
            {
               PureImage image = GetTileImageUsingHttp(url);
               if (image != null || i >= tryCount)
               {
                  return image;
               }
            }
            catch (WebException)
            {
               if (i >= tryCount)
               {
                  throw;
               }
            }
         }
      }

      /// <summary>
      /// The downloaded bytes of this global Tianditu source's tile, in the tile matrix set of its
      /// base (3857 or 4326); empty when nothing came back.
      /// </summary>
      protected byte[] GetTileImageUsingHttp(GPoint pos, int zoom)
      {
         PureImage image = this is TiandituProviderBase3857 ? GetTileImage3857(pos, zoom) : GetTileImage4326(pos, zoom);
         if (image == null)
         {
            return new byte[0];
         }
         using (image)
         {
            return image.Data != null ? image.Data.ToArray() : new byte[0];
         }
      }

      /// <summary>
      /// This global Tianditu source's tile in the Web Mercator ("w") tile matrix set, from
      /// TiandituProviderBase3857.UrlFormat (or the default address while that is unset).
      /// </summary>
      protected PureImage GetTileImage3857(GPoint pos, int zoom)
      {
         string format = TiandituProviderBase3857.UrlFormat ?? TiandituUrlFormat3857;
         string url = MakeTiandituTileUrl(format, TiandituProviderBase3857.maxServer, TiandituProviderBase3857.key, pos, zoom);
         return url == null ? null : GetTileImageUsingHttp(url);
      }

      /// <summary>
      /// This global Tianditu source's tile in the geographic ("c") tile matrix set, from
      /// TiandituProviderBase4326.UrlFormat.
      /// </summary>
      protected PureImage GetTileImage4326(GPoint pos, int zoom)
      {
         string url = MakeTiandituTileUrl(TiandituProviderBase4326.UrlFormat, TiandituProviderBase4326.maxServer, TiandituProviderBase4326.key, pos, zoom);
         return url == null ? null : GetTileImageUsingHttp(url);
      }

      /// <summary>
      /// Fills format with the server number, the layer code of this source, x, y and zoom, and
      /// puts the key after a trailing "tk=". Null for a source with no layer code.
      /// </summary>
      string MakeTiandituTileUrl(string format, int maxServer, string key, GPoint pos, int zoom)
      {
         string layer = TiandituLayer();
         if (layer == null)
         {
            return null;
         }

         TiandituProviderBase3857 base3857 = this as TiandituProviderBase3857;
         if (base3857 != null)
         {
            base3857.SetCookie(pos);
         }
         TiandituProviderBase4326 base4326 = this as TiandituProviderBase4326;
         if (base4326 != null)
         {
            base4326.SetCookie(pos);
         }

         string url = string.Format(format, GetServerNum(pos, maxServer), layer, pos.X, pos.Y, zoom);
         if (url.EndsWith("tk=", StringComparison.Ordinal))
         {
            url += TiandituKey(key);
         }
         return url;
      }

      /// <summary>
      /// The layer code of this source or of its nearest base listed in tiandituLayers.
      /// </summary>
      string TiandituLayer()
      {
         for (Type type = GetType(); type != null; type = type.BaseType)
         {
            string layer;
            if (tiandituLayers.TryGetValue(type, out layer))
            {
               return layer;
            }
         }
         return null;
      }

      /// <summary>
      /// The key a Tianditu base was given; without one, the key InitTdtKey loads, asked for once
      /// per process.
      /// </summary>
      string TiandituKey(string key)
      {
         if (!string.IsNullOrEmpty(key))
         {
            return key;
         }
         if (!tdtKeyLoaded)
         {
            InitTdtKey(ref tdtKey, ref tdtCookies);
            tdtKeyLoaded = true;
         }
         return tdtKey;
      }
   }
}
