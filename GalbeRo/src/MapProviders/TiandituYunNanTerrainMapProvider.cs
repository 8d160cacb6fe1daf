using System;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图云南地形: the terrain labels (cta) over the Yunnan terrain without labels.
    /// </summary>
    public class TiandituYunNanTerrainMapProvider : GalbeRoProvider
    {
        /// <summary>
        /// Single shared instance, created in the static constructor after the URL format is
        /// assigned.
        /// </summary>
        public static readonly TiandituYunNanTerrainMapProvider Instance;

        public static string UrlFormat;

        readonly Guid id;
        readonly string name;
        readonly string cnName;

        TiandituYunNanTerrainMapProvider()
        {
            id = new Guid("{8B67CA4A-484F-49B7-82B0-1388864B489E}");
            name = "TianDiTu YunNan Terrain";
            cnName = "天地图-云南地形";
        }

        static TiandituYunNanTerrainMapProvider()
        {
            UrlFormat = @"http://t{3}.tianditu.gov.cn/cta_c/wmts?SERVICE=WMTS&REQUEST=GetTile&tk=YOUR_TIANDITU_KEY&VERSION=1.0.0&LAYER=cta&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}";

            Instance = new TiandituYunNanTerrainMapProvider();
        }

        /// <summary>
        /// Tiles are addressed in China2000Projection, as the terrain layer beneath.
        /// </summary>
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

        GalbeRoProvider[] overlays;
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // Built once on first read; the terrain without labels is drawn beneath this
                    // provider.
                    overlays = new GalbeRoProvider[] { TiandituYunNanTerrainNoAnnoMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));

            return GetTileImageUsingHttp(url, "");
        }
    }
}
