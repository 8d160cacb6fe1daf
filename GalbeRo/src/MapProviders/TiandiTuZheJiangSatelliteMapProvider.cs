/*
 * Fetches satellite tiles over HTTP for the provider named below through one shared instance,
 * which the static constructor creates. The instance reports a fixed id, names and the WGS84
 * projection. GetTileImage builds the default tile URL from the zoom and tile position. It
 * switches to a second template for mid-range zooms and then downloads the image.
 */
using System;
using GalbeRo.MapProviders;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    public class TiandiTuZheJiangSatelliteMapProvider : GalbeRoProvider
    {
        public static readonly TiandiTuZheJiangSatelliteMapProvider Instance;

        /// <summary>
        /// {0} is the zoom (tilematrix), {2} is tile Y (tilerow), {1} is tile X (tilecol) and {3}
        /// is the server number placed in the host path.
        /// </summary>
        public static string UrlFormat = @"http://r3.tianditu.cn/now_{3}.zjditu.cn/arcgis/rest/services/zjditu_rgb_cache_2019/MapServer/WmtsServer?service=WMTS&request=GetTile&version=1.0.0&style=default&tilematrixset=c&tilematrix={0}&tilerow={2}&tilecol={1}&tk=YOUR_TIANDITU_KEY&format=tiles";

        /// <summary>
        /// Used only for zoom 15 to 17, with zoom, X and Y filled as {0}, {1} and {2}.
        /// </summary>
        public static string SecureUrlFormat1 = @"http://tile5.maps.sputniknews.cn/vec/c{0}/{1}/{2}.png";
        static TiandiTuZheJiangSatelliteMapProvider()
        {
            Instance = new TiandiTuZheJiangSatelliteMapProvider();
        }

        readonly Guid id = new Guid("124F3127-AA56-4E62-9910-AC6F5EECFEBA");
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

        readonly string name = "天地图浙江";
        public override string Name
        {
            get
            {
                return this.name;
            }
        }

        readonly string cnName = "天地图浙江";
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
                    // Created lazily on first read. Later calls return that same array, which
                    // holds only this provider.
                    overlays = new GalbeRoProvider[] { this };
                }
                return this.overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // Zoom 16 replaces this URL with SecureUrlFormat1, while zoom 14 or 18 keeps it.
            string url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            if (zoom >= 15 && zoom <= 17)
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y);
            }
            return GetTileImageUsingHttp(url, "");
        }
    }
}
