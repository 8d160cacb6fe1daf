/*
 * Serves tiles through a singleton provider that works directly on GalbeRoProvider and fixes the
 * projection to China2000Projection. GetTileImage uses a shared template with a server slot below
 * zoom 7. From zoom 7 up it uses a second template and requests one level lower than the zoom.
 * Overlays lists TiandituYunNanNoAnnoMapProvider.Instance first and this provider second.
 */
using System;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图云南地图
    /// </summary>
    public class TiandituYunNanMapProvider : GalbeRoProvider
    {
        public static readonly TiandituYunNanMapProvider Instance;

        /// <summary>
        /// Used below zoom 7. {0} is the level, {1} X, {2} Y, and {3} the value from
        /// GetServerNum(pos, 7).
        /// </summary>
        public static string UrlFormat;
        /// <summary>
        /// Used from zoom 7 up, and its {0} receives zoom - 1 rather than zoom.
        /// </summary>
        public static string SecureUrlFormat1;

        readonly Guid id;
        readonly string name;
        readonly string cnName;

        TiandituYunNanMapProvider()
        {
            id = new Guid("{30519849-7B14-4E66-899D-9AB762F8526E}");
            name = "TiandituYunNanMapProvider";
            cnName = "天地图云南";
        }

        static TiandituYunNanMapProvider()
        {
            UrlFormat = "http://{3}.www.tianditu.gov.cn/DataServer?T=img_w&x={1}&y={2}&l={0}";
            SecureUrlFormat1 = "http://srv.tianditu.com/yn/DataServer?T=img_w&l={0}&x={1}&y={2}";

            Instance = new TiandituYunNanMapProvider();
        }

        public override PureProjection Projection
        {
            get { return China2000Projection.Instance; }
        }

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

        public override bool IsEmptyAreaNotReturnData
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Built lazily on the first Overlays read, without a lock, and then reused.
        /// </summary>
        GalbeRoProvider[] overlays;
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] { TiandituYunNanNoAnnoMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;

            // Example: zoom 6 fills UrlFormat with level 6, and zoom 7 fills SecureUrlFormat1 with
            // level 6. Both zooms therefore request level 6, each from its own template, and zoom
            // 8 requests level 7.
            if (zoom < 7)
            {
                url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            }
            else
            {
                url = string.Format(SecureUrlFormat1, zoom - 1, pos.X, pos.Y);
            }

            return GetTileImageUsingHttp(url, "");
        }
    }
}
