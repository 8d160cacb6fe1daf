/*
 * Fetches satellite map tiles over HTTP for the provider named below, choosing a tile URL template
 * by zoom level. The static constructor creates one shared instance. Callers read the fixed id,
 * the names and the WGS84 projection through the overridden properties. GetTileImage fills the
 * chosen template with the tile position and zoom and downloads the result.
 */
using System;
using GalbeRo.MapProviders;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    public class TiandiTuXinYiSatelliteMapProvider : GalbeRoProvider
    {
        public static readonly TiandiTuXinYiSatelliteMapProvider Instance;

        /// <summary>
        /// Default template: {0} is the zoom (TILEMATRIX), {1} is tile X (TILECOL), {2} is tile Y
        /// (TILEROW) and {3} is the server number that goes into the host name.
        /// </summary>
        public static string UrlFormat = @"http://t{3}.tianditu.gov.cn/img_c/wmts?SERVICE=WMTS&REQUEST=GetTile&tk=YOUR_TIANDITU_KEY&VERSION=1.0.0&LAYER=cia&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}";

        /// <summary>
        /// Used for zoom 15 to 17, with X, Y and zoom filled in that order.
        /// </summary>
        public static string SecureUrlFormat1 = @"http://mt0.google.com/vt/lyrs=m@133&hl=zh-CN&gl=cn&x={0}&y={1}&z={2}&s=Galile";
        /// <summary>
        /// Used for zoom 18 to 20. The zoom fills {0}, the l parameter.
        /// </summary>
        public static string SecureUrlFormat2 = @"http://t0.tianditu.gov.cn/DataServer?T=yx_w&x={1}&y={2}&l={0}&tk=YOUR_TIANDITU_KEY";


        static TiandiTuXinYiSatelliteMapProvider()
        {
            Instance = new TiandiTuXinYiSatelliteMapProvider();
        }

        readonly Guid id = new Guid("03A28358-8176-428C-B52C-C6DBF9204BC3");
        public override Guid Id
        {
            get
            {
                return this.id;
            }
        }

        public override PureProjection Projection
        {
            get
            {
                return WGS84Projection.Instance;
            }
        }

        readonly string name = "天地图新疆";
        public override string Name
        {
            get
            {
                return this.name;
            }
        }

        readonly string cnName = "天地图新疆";
        public override string CnName
        {
            get
            {
                return this.cnName;
            }
        }

        private GalbeRoProvider[] overlays;
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (this.overlays == null)
                {
                    // The array is built on first read and then reused, so every later call
                    // returns the same one-element array that holds this provider.
                    overlays = new GalbeRoProvider[] { this };
                }
                return this.overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // The default URL is always built first and replaced only for zoom 15–20. For example,
            // zoom 16 uses SecureUrlFormat1, zoom 19 uses SecureUrlFormat2, and zoom 14 or 21
            // keeps this URL.
            string url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            if (zoom >= 15 && zoom <= 17)
            {
                url = string.Format(SecureUrlFormat1, pos.X, pos.Y, zoom);
            }
            else if (zoom >= 18 && zoom <= 20)
            {
                url = string.Format(SecureUrlFormat2, zoom, pos.X, pos.Y);
            }
            return GetTileImageUsingHttp(url, "");
        }
    }
}
