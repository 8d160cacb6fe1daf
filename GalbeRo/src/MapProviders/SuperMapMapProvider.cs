/*
 * Supplies map tiles from one remote server through a single static Instance built on the shared
 * base class. Each request flips the tile row against the projection's largest row for that zoom,
 * then fetches the image over HTTP.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class SuperMapMapProvider : SuperMapProviderBase
    {
        public static readonly SuperMapMapProvider Instance;

        readonly Guid id = Guid.NewGuid();
        readonly string name = "SuperMapMap";
        readonly string cnname = "超图地图";

        private SuperMapMapProvider() { }
        static SuperMapMapProvider()
        {
         
            Instance = new SuperMapMapProvider();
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
            // The row sent is testY minus pos.Y, so rows are counted from the opposite edge; with
            // a Height of 7 and pos.Y of 2 the request asks for row 5.
            int testY = (int)Projection.GetTileMatrixMaxXY(zoom).Height;
            string url = String.Format(@"http://www.supermap.com/RealspaceDemos/ChinaMaps/Maps.aspx?map={0}_{1}_{2}", zoom, pos.X, testY - pos.Y);
            
            return GetTileImageUsingHttp(url);
        }

        
    }
}
