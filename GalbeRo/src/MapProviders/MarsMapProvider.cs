using System;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    public class MarsMapProvider : MarsMapProviderBase
    {
        /// <summary>
        /// A signleton that defines the MarsMapProvider
        /// </summary>
        public static readonly MarsMapProvider Instance;
        // Singleton constructor
        MarsMapProvider()
            : base()
        {
        }

        /// <summary>
        /// Creating the singleton also sets the referer used when requesting these tiles.
        /// </summary>
        /// <summary>
        /// {0} server number, {1} the level mask, {2} row, {3} the column counted from the east.
        /// </summary>
        public static readonly string UrlFormatServer = "http://online{0}.map.bdimg.com/tile/?qt=tile&m={1}&y={2}&x={3}";

        static MarsMapProvider()
        {
            Instance = new MarsMapProvider();
            Instance.RefererUrl = @"http://demo.lbsyun.baidu.com/";
        }


        /// <summary>
        /// The names match the Mapbox satellite provider, so these two cannot be told apart by
        /// Name.
        /// </summary>
        Guid id = new Guid("A4C17FEE-E8AB-4526-A2CD-CE3803DDF093");
        string name = "MapboxSatelliteMap";
        string cnName = "MapBox卫星地图";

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
            string url = MakeTileImageUrl(pos, zoom);

            return GetTileImageUsingHttp(url);
        }

        string MakeTileImageUrl(GPoint pos, int zoom)
        {
            // Server number is taken modulo 8; the second argument is 0xffffffff shifted right by
            // zoom+1, and the last is 2^(19-zoom) minus the tile X.
            string url = string.Format(MarsMapProvider.UrlFormatServer, GetServerNum(pos, 8), (int)(0xffffffff >> (zoom + 1)), pos.Y, (int)Math.Pow(2, 19 - zoom) - (int)pos.X); 
            return url;
        }
    }
}
