/*
 * Fetches tiles over HTTP for the provider named below through one shared instance, which the
 * static constructor creates. It reports the China2000 projection and a fixed id and names. It
 * also reports true for IsEmptyAreaNotReturnData. GetTileImage uses the default template for zooms
 * up to 7. Above that it uses a second template that is given the zoom lowered by one.
 */
using System;
using GalbeRo.MapProviders;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    public class TiandituChongQingMapProvider : GalbeRoProvider
    {
        public static readonly TiandituChongQingMapProvider Instance;

        /// <summary>
        /// {0} is the zoom, {1} is tile X (TILECOL), {2} is tile Y (TILEROW) and {3} is the server
        /// number from GetServerNum(pos, 7).
        /// </summary>
        public static string UrlFormat = "http://t{3}.tianditu.gov.cn/img_c/wmts?SERVICE=WMTS&REQUEST=GetTile&tk=YOUR_TIANDITU_KEY&VERSION=1.0.0&LAYER=c&STYLE=default&TILEMATRIXSET=w&FORMAT=tiles&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}";
        
        /// <summary>
        /// Used for zoom above 7, with zoom minus one passed as {0}.
        /// </summary>
        public static string SecureUrlFormat1 = @"http://yunnan.tiles.ditu.live.com/tiles/r{0}.jpeg?g=173&n=z";

        static TiandituChongQingMapProvider()
        {
            Instance = new TiandituChongQingMapProvider();
        }

        readonly Guid id = new Guid("1987A643-1552-4C6C-A785-932037927412");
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
                return China2000Projection.Instance;
            }
        }

        readonly string name = "天地图（重庆测绘院）";
        public override string Name
        {
            get
            {
                return this.name;
            }
        }

        readonly string cnName = "天地图（重庆测绘院）";
        public override string CnName
        {
            get
            {
                return this.cnName;
            }
        }

        /// <summary>
        /// Overridden to report true for this provider.
        /// </summary>
        public override bool IsEmptyAreaNotReturnData
        {
            get
            {
                return true;
            }
        }

        private GalbeRoProvider[] overlays;
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (this.overlays == null)
                {
                    // Built once on first access, so later reads return the same array that
                    // contains only this provider.
                    overlays = new GalbeRoProvider[] { this };
                }
                return this.overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            // The check is strict: zoom 7 keeps the default URL, and zoom 8 switches to
            // SecureUrlFormat1 with 7 substituted for {0}.
            if (zoom > 7)
            {
                url = string.Format(SecureUrlFormat1, (zoom - 1), pos.X, pos.Y);
            }
            return GetTileImageUsingHttp(url, "");
        }
    }
}
