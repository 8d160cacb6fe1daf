/*
 * Builds tile-image URLs for two web tile sources and fetches each tile over HTTP through the
 * inherited GetTileImageUsingHttp. The first provider shifts the requested tile column and row by
 * an offset that depends on City and zoom, then fills a single URL template. The second picks one
 * of three WMTS templates by zoom level and stacks itself over a satellite provider. Each provider
 * exposes a static Instance built in its static constructor, and lazily builds its Overlays array
 * on first read.
 */
using System;
using System.Drawing.Imaging;
using GalbeRo.Projections;
namespace GalbeRo.MapProviders
{
    public class Baidu3DMapProvider : GalbeRoProvider
    {
        public static readonly Baidu3DMapProvider Instance;

        /// <summary>
        /// Passed to GetServerNum as the server count; its result fills the {4} slot of UrlFormat.
        /// </summary>
        public static readonly int maxServer = 3;
        public static readonly string UrlFormat;
        public string Version = "201503091";
        /// <summary>
        /// Selects the offset branch in MakeTileImageUrl and fills the {1} slot of the URL; left
        /// empty, no case matches and no URL is built.
        /// </summary>
        public string City = string.Empty;

        readonly Guid id = new Guid("07096B86-87F2-43DA-B587-9252C468C421");
        readonly string name="Baidu3DMap";
        readonly string cnName="百度3D地图";
        static Baidu3DMapProvider()
        {
            Instance = new Baidu3DMapProvider();

            // Slots: {0} level index, {1} City, {2} tag, {3} Version, {4} server number, {5}
            // shifted x, {6} shifted y.
            UrlFormat = "http://online{4}.map.bdimg.com/tile/?qt=tile&x={5}&y={6}&z={0}&styles={1}&scaler={2}&udt={3}";
        }

        GalbeRoProvider[] overlays;
        #region MapProviderBase Members

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        public override string Name
        {
            get
            {
                return name;
            } 
        }

        public override string CnName
        {
            get
            {
                return cnName;
            }
        }

        public override PureProjection Projection
        {
            get
            {
                return MercatorProjection.Instance;
            }
        }

        public override GalbeRoProvider[] Overlays
        {
            get
            {
               // The array is created on the first read and the same instance is returned
               // afterwards; this provider is its only layer.
               if(overlays == null)
               {
                  overlays = new GalbeRoProvider[] { this };
               }
               return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // An empty City yields an empty URL here, which is passed on unchanged.
            string url = MakeTileImageUrl(pos, zoom, LanguageStr);
          return GetTileImageUsingHttp(url,"");
        }

        string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            // Zoom 14 gives scale 1, zoom 16 gives 4, zoom 18 gives 16; below 14 the fractional
            // power truncates to 0 (zoom 13: 0.5 becomes 0), so no offset is added.
            int scale = (int)Math.Pow(2, zoom - 14);
            // The level index falls as zoom rises: zoom 14 gives 6, zoom 15 gives 5, zoom 16 gives
            // 4.
            int index = 6 - (zoom - 14);
            string _url = string.Empty;
            long x = 0;
            long y = 0;
            string tag = string.Empty;

            switch (City)
            {
                case "pl":
                    x = pos.X + scale * 64;
                    y = pos.Y + scale * 64;
                    tag = "";
                    break;
                case "sl":
                    x = pos.X + scale * 120;
                    y = pos.Y + scale * 122;
                    tag = "";
                    break;
                case "ph":
                    x = pos.X + scale * 120;
                    y = pos.Y + scale * 128;
                    tag = "";
                    break;
                case "it":
                    x = pos.X + scale * 113;
                    y = pos.Y + scale * 124;
                    tag = "";
                    break;
                case "vt":
                    x = pos.X + scale * 64;
                    // Index 6 and 5 are zoom 14 and 15; at index 5 the offset is doubled and then
                    // raised by one.
                    if (index == 6)
                    {
                        y = pos.Y + scale * 61;
                    }
                    else if (index == 5)
                    {
                        y = pos.Y + scale * 61 + 1;
                    }
                    else
                    {
                        // At zoom 16 scale/2/2 is 1, so y = pos.Y + 247; at zoom 18 it is 4,
                        // giving pos.Y + 988. Integer division sends zoom 15 and below to 0, but
                        // those zooms reach the branches above.
                        y = pos.Y + scale / 2 / 2 * 247;
                    }
                    tag = "";
                    break;
                case "sk":
                    x = pos.X + scale * 64;
                    y = pos.Y + scale * 64;
                    tag = "";
                    break;
                case "nv":
                    x = pos.X + scale * 64;
                    y = pos.Y + scale * 64;
                    tag = "";
                    break;
                case "ol":
                    x = pos.X + scale * 64;
                    y = pos.Y + scale * 64;
                    tag = "";
                    break;
                case "pv":
                    x = pos.X + scale * 64;
                    y = pos.Y + scale * 64;
                    tag = "";
                    break;
                case "sv":
                    x = pos.X + scale * 61;
                    y = pos.Y + scale * 60;
                    tag = "";
                    break;
                case "ho":
                    if (index == 6)
                    {
                        x = pos.X + scale * 62;
                        y = pos.Y + scale * 63;
                    }
                    else if (index == 5)
                    {
                        x = pos.X + scale * 62 + 1;
                        y = pos.Y + scale * 63 + 1;
                    }
                    else if (index == 4)
                    {
                        // At index 4 (zoom 16) these fixed offsets equal what the last branch
                        // would compute, because scale/2/2 is 1.
                        x = pos.X + 248;
                        y = pos.Y + 256;
                    }
                    else
                    {
                        x = pos.X + scale / 2 / 2 * 248;
                        y = pos.Y + scale / 2 / 2 * 256;
                    }
                    tag = "";
                    break;
                case "rd":
                    x = pos.X + scale * 64;
                    y = pos.Y + scale * 64;
                    tag = "";
                    break;
                case "tr":
                    x = pos.X + scale * 64;
                    y = pos.Y + scale * 64;
                    tag = "";
                    break;
                default:
                    // Any City value outside the listed cases returns the empty string at once,
                    // and the server number is never requested.
                    return _url;
            }

            // Example: City "pl", zoom 16, tile (10, 20) gives index 4, x = 266, y = 276.
            _url = String.Format(UrlFormat, index, City, tag, Version, GetServerNum(pos, maxServer), x, y);

          return _url;
        }

        #endregion
    }

    public class TiandituHuNanHybridMapProvider : TiandituProviderBase4326
    {
        public static readonly TiandituHuNanHybridMapProvider Instance;

        public static string UrlFormat;
        public static string SecureUrlFormat1;
        public static string SecureUrlFormat2;

        readonly Guid id = new Guid("71C93B3B-444D-459A-8DF9-FE968C188155");
        readonly string name="TianDituHuNanHybridMap";
        readonly string cnName="天地图湖南影像";
        static TiandituHuNanHybridMapProvider()
        {
            Instance = new TiandituHuNanHybridMapProvider();

           SecureUrlFormat1= "http://238.tianditu.com/img_c/wmts?service=wmts&request=GetTile&version=1.0.0&LAYER=img&tileMatrixSet=c&tileMatrix={0}&tileRow={1}&tileCol={2}&style=default&format=tiles";
        UrlFormat = "http://203.0.113.66/imgcj18/wmts?service=wmts&request=GetTile&version=1.0.0&layer=img&tilematrixSet=c&TileMatrix={0}&TileRow={1}&TileCol={2}";
        SecureUrlFormat2 = "http://203.0.113.67/img/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&LAYER=img&STYLE=default&TILEMATRIXSET=c&TILEMATRIX={0}&TILEROW={1}&TILECOL={2}&FORMAT=tiles";
        
        }
        GalbeRoProvider[] overlays;
        #region MapProviderBase Members

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        public override string Name
        {
            get
            {
                return name;
            }
        }

        public override string CnName
        {
            get
            {
                return cnName;
            }
        }
        /// <summary>
        /// Returns true for every tile of this provider.
        /// </summary>
        public override bool IsEmptyAreaNotReturnData
        {
            get
            {
                return true;
            }
        }
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // The satellite provider comes first and this provider second in the layer
                    // array.
                    overlays = new GalbeRoProvider[] { TiandituHuNanSatelliteMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url="";

            // Zoom goes into TileMatrix, pos.X into TileRow and pos.Y into TileCol. The fourth
            // argument has no slot in UrlFormat, so string.Format ignores it.
            url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
         
                // From zoom 15 through 17 the first template replaces the default one and gets a
                // matrix level one lower than the zoom, so zoom 15 requests level 14.
                if (zoom >= 15)
            {
                url = string.Format(SecureUrlFormat1, zoom - 1, pos.X, pos.Y);
            }
                // At zoom 18 and above the second template takes over and gets the zoom unchanged;
                // because this check runs last, it wins over the one above.
                if (zoom >= 18)
                {
                    url = string.Format(SecureUrlFormat2, zoom, pos.X, pos.Y);
                }

            return GetTileImageUsingHttp(url, "");

        }
        #endregion
    }

    
}
