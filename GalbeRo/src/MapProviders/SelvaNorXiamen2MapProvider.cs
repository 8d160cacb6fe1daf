/*
 * Provides map tiles over HTTP as a SelvaNor 3D provider, reached through one shared static
 * Instance whose Id, Name and CnName return readonly fields.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class SelvaNorXiamen2MapProvider : SelvaNor3DMapProviderBase
    {
        public static readonly SelvaNorXiamen2MapProvider Instance;
        readonly Guid id;
        readonly string name;
        readonly string cnName;
        static SelvaNorXiamen2MapProvider()
        {
            // The static constructor runs just once before first use, so Instance is one object
            // shared by every caller.
            Instance = new SelvaNorXiamen2MapProvider();
        }

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        public override string Name
        {
            get
            {
                return name;
            }
        }
        public override string CnName
        {
            get
            {
                return cnName;
            }
        }
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url = MakeTileImageUrl(pos, zoom, null);

            // Downloading is done by the base class; this override only hands it the URL string.
            return base.GetTileImageUsingHttp(url);
        }

        string MakeTileImageUrl(GPoint pos, int zoom, string language) 
        {
            return language;
        }
    }
}
