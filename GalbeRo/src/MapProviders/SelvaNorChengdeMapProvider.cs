/*
 * Supplies one city's 3D model tiles to the map engine: GetTileImage builds a request path from
 * the tile position and zoom, and the base class's HTTP helper fetches it. A static constructor
 * creates the one shared Instance.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class SelvaNorChengdeMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorChengdeMapProvider Instance;

        readonly Guid _id = new Guid("7605e44d-3f7a-4cbd-a4b7-fe40fa4cb902");
        readonly string _name = "selvaNor3DWorldMapProvider";
        readonly string _cnName = "示例下载·承德3D地图";

        static SelvaNorChengdeMapProvider()
        {
            Instance = new SelvaNorChengdeMapProvider();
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
// The path order is zoom, X, Y, so zoom 12, X 3, Y 5 gives /assets/assets_12_3_5.mudb under the
// data folder.
return "http://ecd.e-dushi.com/data"+string.Format(@"/assets/assets_{0}_{1}_{2}.mudb", zoom, pos.X, pos.Y);
        }
    }
}
