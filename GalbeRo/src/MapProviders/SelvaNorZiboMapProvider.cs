/*
 * Supplies one city's 3D model tiles to the map engine: GetTileImage builds a request path from
 * the tile position and zoom, and the base class's HTTP helper fetches it. The static constructor
 * builds the single shared Instance.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class SelvaNorZiboMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorZiboMapProvider Instance;

        readonly Guid _id = new Guid("a76ded87-f2c6-4e12-9894-409439eace5a");
        /// <summary>
        /// Name holds the same text as in the other providers; Id is the value that keeps each one
        /// distinct.
        /// </summary>
        readonly string _name = "selvaNor3DWorldMapProvider";
        readonly string _cnName = "示例下载·淄博3D地图";

        static SelvaNorZiboMapProvider()
        {
            Instance = new SelvaNorZiboMapProvider();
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
            // The file name is ordered zoom, X, Y under the city folder: zoom 12, X 3, Y 5 gives
            // /zibo/assets/assets_12_3_5.mudb.
            return "http://ezb.e-dushi.com/zibo" + string.Format("/assets/assets_{0}_{1}_{2}.mudb", zoom, pos.X, pos.Y);
        }
    }
}
