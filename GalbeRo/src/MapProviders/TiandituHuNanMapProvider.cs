/*
 * Fetches street-map tiles for one province by choosing among three URL templates by zoom and
 * changing the level sent to one of the servers. The overlay list pairs another provider's shared
 * instance with this one, so callers reading Overlays get both layers together.
 * IsEmptyAreaNotReturnData is always true, and the static constructor creates the only instance.
 */
using System;
using System.Runtime.Serialization.Json;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    public class TiandituHuNanMapProvider : TiandituProviderBase4326
    {
        public static readonly TiandituHuNanMapProvider Instance;

        /// <summary>
        /// This template uses only tile X and Y, so below zoom 7 the zoom level is not part of the
        /// URL at all.
        /// </summary>
        public static string UrlFormat = "http://www.hnsjfw.com:8080/tdt/streetmap/c{1}_r{2}.jpg";
        public static string SecureUrlFormat1 = "http://t{3}.hunan.tianditu.com/DataServer?T=vec_w&x={1}&y={2}&l={0}";
        public static  string SecureUrlFormat2 = "http://t{3}.hunan.tianditu.com/DataServer?T=img_w&x={1}&y={2}&l={0}";
        private readonly Guid id = new Guid("C619B332-887D-4B46-806E-260D8FBA9364");
        private readonly string name = "天地图湖南地图";
        private readonly string cnName = "天地图湖南地图";
        private GalbeRoProvider[] overlays;

        static TiandituHuNanMapProvider()
        {      
            Instance = new TiandituHuNanMapProvider();          
        }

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

        public override bool IsEmptyAreaNotReturnData
        {
            get { return true; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // The array is built once on first read, and the other provider's instance
                    // comes before this one in it.
                    overlays = new GalbeRoProvider[] { TiandituHuNanNoAnnoMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            if (zoom >= 7)
            {
                // This server is asked for one level lower than requested: zoom 10 becomes level
                // 9.
                url = string.Format(SecureUrlFormat1, zoom - 1, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            // This check runs after the one above, so from zoom 18 up it replaces the shifted URL
            // and sends the zoom unchanged. For example, zoom 18 requests level 18.
            if (zoom >= 18)
            {
                url = string.Format(SecureUrlFormat2, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            return GetTileImageUsingHttp(url, "");
        }

    }
}
