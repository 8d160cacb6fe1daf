/*
 * Fetches satellite imagery tiles by building a URL from the tile column, row and zoom plus the
 * shared key, with requests spread across numbered subdomains by column.
 */
using System;


using GalbeRo.Projections;
using GalbeRo.Util;
namespace GalbeRo.MapProviders
{
    public class TiandituSatelliteMapProvider3857 : TiandituProviderBase3857
    {
        public static readonly TiandituSatelliteMapProvider3857 Instance;

        Guid id = Guid.NewGuid();
        string name = "TiandituSatelliteMap";
        string cnname = "天地图卫星影像";

        static TiandituSatelliteMapProvider3857()
        {
            Instance = new TiandituSatelliteMapProvider3857();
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
            get { return cnname; }
        }


        public override PureImage GetTileImage(GPoint pos, int zoom)
        {

            int maxYSize = 0;

            // Column modulo maxServer picks a subdomain from 0 to 6, so neighbouring columns go to
            // different hosts; column 876 gives 876 % 7 = 1.
            string url = $"http://t{pos.X % maxServer}.tianditu.com/DataServer?T=sat_w&x={pos.X}&y={pos.Y}&l={zoom}&key={key}";

            return GetTileImageUsingHttp(url, 2);
        }
    }
}
