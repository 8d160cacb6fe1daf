/*
 * Supplies one city's 3D model tiles to the map engine: GetTileImage builds a request path from
 * the tile position and zoom, and the base class's HTTP helper fetches it over HTTPS. A static
 * constructor creates the one shared Instance.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class SelvaNorDongyingMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorDongyingMapProvider Instance;

        readonly Guid _id = new Guid("f4e1a113-3059-4d6a-ad6e-f7bce247bda2");
        readonly string _name = "selvaNor3DWorldMapProvider";
        readonly string _cnName = "示例下载·东营3D地图";

        static SelvaNorDongyingMapProvider()
        {
            Instance = new SelvaNorDongyingMapProvider();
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
            // Tiles sit in nested folders ordered zoom/X/Y, so zoom 12, X 3, Y 5 gives
            // /data/12/3/5.b3dm.
            return "https://edy.e-dushi.com" + string.Format("/data/{0}/{1}/{2}.b3dm", zoom, pos.X, pos.Y);
        }
    }
}
