/*
 * Downloads sea-map tiles by filling a zoom level and tile coordinates into a URL pattern and
 * fetching the image over HTTP through the base class. One shared instance is created once the
 * pattern is set.
 */
using System;


namespace GalbeRo.MapProviders
{
    public class AISBasicSeaLandMapProvider : AISSeaMapProviderBase
    {
        public static readonly AISBasicSeaLandMapProvider Instance;
        public static string UrlFormat;

        readonly Guid id = new Guid("e056aa70-0c57-4e62-ad4c-63363dcfc6c4");

        readonly string name = "MapTile Download: AIS Basic SeaLand";
        readonly string cnName = "AIS基础海底图";


        static AISBasicSeaLandMapProvider()
        {
            UrlFormat = "http://tiles.example:15001/HYW_YYEN/ZXT/MD{0}_{2}_{1}.png";
            Instance = new AISBasicSeaLandMapProvider();

        }

        public override Guid Id
        {
            get { return id; }
        }

        public override string Name
        {
            get { return name; }
        }


        public override string CnName
        {
            get { return cnName; }
        }



        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // The arguments are passed as zoom, Y, X, so {2} holds X and {1} holds Y: zoom 5, X
            // 10, Y 20 gives MD5_10_20.png.
            string url = string.Format(UrlFormat, zoom, pos.Y, pos.X);
            return GetTileImageUsingHttp(url, "");
        }

    }
}
