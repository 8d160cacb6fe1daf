/*
 * Supplies one city's 3D model tiles to the map engine: GetTileImage turns the tile position and
 * zoom into a file path, and the base class's HTTP helper fetches it. The static constructor
 * builds the single shared Instance.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class SelvaNorHuzhouMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorHuzhouMapProvider Instance;

        readonly Guid _id = new Guid("079BAE2F-DE31-44D2-8712-15AFE43654D2");
        readonly string _name = "selvaNor3DWorldMapProvider";
        readonly string _cnName = "示例下载·湖州3D地图";

        static SelvaNorHuzhouMapProvider()
        {
            Instance = new SelvaNorHuzhouMapProvider();
        }

        public override Guid Id
        {
            get { return _id; }
        }

        public override string Name
        {
            get { return _name; }
        }

        public override string CnName
        {
            get { return _cnName; }
        }


        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = this.MakeTileImageUrl(pos, zoom, string.Empty);
            return GetTileImageUsingHttp(url);
        }



        string MakeTileImageUrl(GPoint pos, int zoom, string language)
        {
            // The file name puts zoom last: X 3, Y 5, zoom 12 gives /Data/tile_3_5_12.mudb, so
            // reordering the format arguments would request a different tile.
            return "http://ebhz.e-dushi.com/HuzhouModel"+string.Format("/Data/tile_{0}_{1}_{2}.mudb", pos.X, pos.Y, zoom);
        }
    }
}
