/*
 * Exposes one shared ArcGIS tile provider whose tiles are downloaded over HTTP from the UrlFormat
 * template. The template is filled with the fixed code "4326", the zoom, then the tile row and
 * column.
 */
using System;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    public class ArcGISWithoutPOIMapProvider : ArcGISMapProviderBase
    {
        public static readonly ArcGISWithoutPOIMapProvider Instance;

        readonly Guid id;
        readonly string name;
        readonly string cnName;

        static ArcGISWithoutPOIMapProvider()
        {
            Instance = new ArcGISWithoutPOIMapProvider();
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
            // Y goes before X, so the template's {2} receives the row and {3} the column; e.g.
            // zoom 4 with X=5 and Y=3 fills "4326", 4, 3, 5.
            string url = string.Format(UrlFormat, "4326", zoom, pos.Y, pos.X);
            return GetTileImageUsingHttp(url, "");
        }
    }
}
