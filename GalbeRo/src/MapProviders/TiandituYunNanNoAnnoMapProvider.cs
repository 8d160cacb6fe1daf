/*
 * Fetches tiles over HTTP for the provider named below through one shared instance, which the
 * static constructor creates. It reports the China2000 projection, a fixed id and names, and true
 * for IsEmptyAreaNotReturnData. GetTileImage builds the default tile URL from zoom, column, row
 * and server number. From zoom 7 upward it switches to a second template that is given the zoom
 * lowered by one.
 */
using System;
using GalbeRo.MapProviders;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    public class TiandituYunNanNoAnnoMapProvider : GalbeRoProvider
    {
        public static readonly TiandituYunNanNoAnnoMapProvider Instance;

        /// <summary>
        /// {0} is the zoom (TILEMATRIX), {1} is tile X (TILECOL), {2} is tile Y (TILEROW) and {3}
        /// is the server number in the host name.
        /// </summary>
        public static string UrlFormat = @"http://t{3}.tianditu.gov.cn/img_c/wmts?SERVICE=WMTS&REQUEST=GetTile&tk=YOUR_TIANDITU_KEY&VERSION=1.0.0&LAYER=img&STYLE=default&TILEMATRIXSET=c&FORMAT=image/png&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}";

        /// <summary>
        /// Used from zoom 7 upward, formatted with zoom minus one as the first argument.
        /// </summary>
        public static string SecureUrlFormat1 = @"http://ecn.t{0}.tiles.virtualearth.net/tiles/r{0}.jpeg?g=173&n=z";
        


        static TiandituYunNanNoAnnoMapProvider()
        {
            Instance = new TiandituYunNanNoAnnoMapProvider();
        }

        public override PureProjection Projection
        {
            get
            {
                return China2000Projection.Instance;
            }
        }

        readonly Guid id = new Guid("2CE4ED23-8DF7-4BCB-A73A-BE15C8F2287C");

        public override Guid Id
        {
            get
            {
                return this.id;
            }
        }

        readonly string name = "天地图（云南省）";
        public override string Name
        {
            get
            {
                return this.name;
            }
        }

        readonly string cnName = "天地图（云南省）";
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
                    // Built on first access and kept, so each later call returns the same
                    // one-element array holding this provider.
                    overlays = new GalbeRoProvider[] { this };
                }
                return this.overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            // Unlike the Chongqing provider's strict check, zoom 7 already switches templates
            // here. For example, zoom 7 becomes 6, and zoom 6 keeps the default URL.
            if (zoom >= 7)
            {
                url = string.Format(SecureUrlFormat1, zoom - 1, pos.X, pos.Y);
            }
            return GetTileImageUsingHttp(url, "");
        }
    }
}
