/*
 * Builds WMTS tile requests for a Shandong hybrid layer placed with TiandituShanDongProjection.
 * GetTileImage formats one URL from the tile position, the zoom and a fixed layer string,
 * spreading requests over numbered hosts, while Overlays pairs this provider with the Shandong
 * satellite provider.
 */
using GalbeRo.Projections;
using System;

// 天地图山东
namespace GalbeRo.MapProviders
{
    public class TiandiTuShanDongSatelliteHybridMapProvider : GalbeRoProvider
    {
        public static readonly TiandiTuShanDongSatelliteHybridMapProvider Instance;
        public static string UrlFormat = "http://t{0}.tianditu.com/sd_{1}{4}cia{2}{3}/wmts?tk=YOUR_TIANDITU_KEY&service=wmts&request=GetTile&version=1.0.0&LAYER=sd_{1}{4}{2}{3}&tileMatrixSet=w&TileMatrix={5}&TileRow={6}&TileCol={7}&style=default&format=tiles&layer=sd_{1}firgb";

        static TiandiTuShanDongSatelliteHybridMapProvider()
        {
            Instance = new TiandiTuShanDongSatelliteHybridMapProvider();
        }

        readonly Guid id = new Guid("8F4E7C58-5E42-4ef0-AC4F-5A8B9DAB5B07");
        public override Guid Id => id;

        public override PureProjection Projection => TiandituShanDongProjection.Instance;

        readonly string name = "TiandiTuShanDongSatelliteHybrid";
        public override string Name => name;

        readonly string cnName = "天地图-山东(卫星标注)";
        public override string CnName => cnName;

        public override bool IsEmptyAreaNotReturnData => true;

        /// <summary>
        /// Passed to GetServerNum to choose the number that fills the {0} host slot in UrlFormat.
        /// </summary>
        public static readonly int maxServer = 7;

        private GalbeRoProvider[] overlays;
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // Built on first read and reused after that, with the satellite provider
                    // listed before this one.
                    overlays = new GalbeRoProvider[] { TiandituShanDongSatelliteMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string layer = "202011071126";

            // The zoom is passed twice, filling {4} inside the path and layer name and {5} as
            // TileMatrix. {2} gets the layer string without its last two characters and {3} gets
            // only its last character. Y is passed before X to match TileRow and TileCol.
            string url = string.Format(UrlFormat,
                GetServerNum(pos, maxServer),
                layer,
                layer.Substring(0, layer.Length - 2),
                layer.Substring(layer.Length - 1),
                zoom,
                zoom,
                pos.Y,
                pos.X);

            return GetTileImageUsingHttp(url, "");
        }
    }
}
