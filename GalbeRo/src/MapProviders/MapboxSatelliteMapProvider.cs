/*
 * Fetches Mapbox satellite tiles over HTTP through a singleton that the static constructor creates
 * and gives a RefererUrl. GetTileImage builds each URL in MakeTileImageUrl, which chooses a server
 * letter from the tile position and, for zoom 19 and above, requests the enclosing zoom-15 tile
 * instead.
 */
using System;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// A provider of the MapBox http://mapbox.com tiles
    /// </summary>
    public class MapboxSatelliteMapProvider : MapboxSatelliteMapProviderBase
    {
        /// <summary>
        /// A signleton that defines the MapboxMapProvider
        /// </summary>
        public static readonly MapboxSatelliteMapProvider Instance;
        // Singleton constructor
        MapboxSatelliteMapProvider()
            : base()
        {
        }

        /// <summary>
        /// The static constructor sets the shared referer header value together with the singleton.
        /// </summary>
        /// <summary>
        /// {0} server letter, {1} zoom, {2} x, {3} y.
        /// </summary>
        public static readonly string UrlFormatServer = "http://{0}.tiles.mapbox.com/v4/mapbox.satellite/{1}/{2}/{3}.png";

        static MapboxSatelliteMapProvider()
        {
            // Instance has no initializer, so this is its only assignment; the referer is set on
            // the finished object.
            Instance = new MapboxSatelliteMapProvider();
            Instance.RefererUrl = @"http://mapbox.com";
        }


        Guid id = new Guid("C6D9EE80-CBF2-4e6c-A121-E3F04966F254");
        string name = "MapboxSatelliteMap";
        string cnName = "MapBox卫星地图";

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return name; }
        }

        public override string CnName
        {
            get { return cnName; }
        }


        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = MakeTileImageUrl(pos, zoom);

            return GetTileImageUsingHttp(url);
        }

        //http://b.tiles.mapbox.com/v3/github.map-h1bzy0cf/10/673/412.png
        string MakeTileImageUrl(GPoint pos, int zoom)
        {
            // The letter index comes from the position before the zoom clamping below, so it
            // follows the requested tile.
            char letter = ServerLetters[GetServerNum(pos, 3)];
            //加载倒数第二层到数据，将其缩大
            double offset = 0.0;
            if (zoom >= 19)
            {
                int nowZoom = zoom;
                offset = 1.0;
                if (zoom >= 19)
                {
                    // Example: zoom 19 gives 2^4 = 16, so tile x = 300000 becomes 18750 at zoom
                    // 15, and GetTileImage returns that coarser tile as downloaded.
                    offset = Math.Pow(2.0, (nowZoom - 15));
                    zoom = 15;
                    pos.X /= (long)Math.Abs(offset);
                    pos.Y /= (long)Math.Abs(offset);
                }
            }
            string url = string.Format(MapboxSatelliteMapProvider.UrlFormatServer, letter, zoom, pos.X, pos.Y);

            return url;
        }
    }
}
