/*
 * Fetches annotation tiles for one province that are meant to be shown with satellite imagery. It
 * uses a query-style URL for zoom 2 and below and a file-style URL above that. The overlay list
 * puts the satellite provider's shared instance first and this one second. The projection comes
 * from the base class, and the static constructor creates the only instance.
 */
using System;
using System.Runtime.Serialization.Json;

namespace GalbeRo.MapProviders
{
    public class TiandituSiChuanHybridMapProvider : TiandituProviderBase4326
    {
        public static readonly TiandituSiChuanHybridMapProvider Instance;

        public static string UrlFormat ="http://www.scgis.net/newmap/tk?mapType=sle&statu=scgis&x={1}&y={2}&z={0}";
        /// <summary>
        /// Zoom, X and Y fill the file name, and the template has no host-number slot.
        /// </summary>
        public static string SecureUrlFormat1 = "http://www.scgis.net/tdtjsql/txt/txt_{0}_{1}_{2}.png";
        private readonly Guid id = new Guid("27CD1DB0-B2CB-44f0-9EFA-9BE71246E552");
        private readonly string name = "天地图四川卫片注记";
        private readonly string cnName = "天地图四川卫片注记";
        private GalbeRoProvider[] overlays;

        static TiandituSiChuanHybridMapProvider()
        {
            Instance = new TiandituSiChuanHybridMapProvider();        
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
                    overlays = new GalbeRoProvider[] { TiandituSiChuanSatelliteMapProvider.Instance, this };
                }
                return overlays;
            }
        }
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            // Example: zoom 3 yields a file named from level 3 and the tile X and Y. Zoom 2 keeps
            // the query URL, where the host number argument goes unused.
            if (zoom >2)
            {
                // No host number is passed here because this template has no {3}.
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            }

            return GetTileImageUsingHttp(url, "");
        }
    }
}
