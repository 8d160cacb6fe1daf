/*
 * Fetches terrain tiles the same way as the satellite provider, differing in the layer code in the
 * query string, in its identity, and in reporting true for IsEmptyAreaNotReturnData.
 */
using System;
using GalbeRo.Util;
namespace GalbeRo.MapProviders
{


    public class TiandituTerrainMapProviderWithAnno3857 : TiandituProviderBase3857
    {
        public static readonly TiandituTerrainMapProviderWithAnno3857 Instance;

        /// <summary>
        /// A new GUID is made each time the class is constructed, so the Id changes between runs;
        /// the single Instance keeps it fixed within one run.
        /// </summary>
        Guid id = Guid.NewGuid();
        string name = "TiandituTerrainMap";                  //http://t0.tianditu.com/DataServer?T=ter_w&x=876&y=397&l=10
        string cnname = "天地地图";

        private TiandituTerrainMapProviderWithAnno3857() { }

        static TiandituTerrainMapProviderWithAnno3857()
        {
            Instance = new TiandituTerrainMapProviderWithAnno3857();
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

        public override bool IsEmptyAreaNotReturnData
        {
            get { return true; }
        }




        GalbeRoProvider[] overlays;
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                return null;
            }
        }


        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            int maxYSize = 0;

            // The subdomain is pos.X % maxServer, so column 10 goes to subdomain 3; the trailing 2
            // is passed unchanged to the base fetch.
            string url = $"http://t{pos.X % maxServer}.tianditu.com/DataServer?T=ter_w&x={pos.X}&y={pos.Y}&l={zoom}&key={key}";

            return GetTileImageUsingHttp(url, 2);

        }
    }
}
