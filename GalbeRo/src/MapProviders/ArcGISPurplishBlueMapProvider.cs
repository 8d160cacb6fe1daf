/*
 * A singleton provider for one ArcGIS tile service, fetching each tile over HTTP by level, row and
 * column.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class ArcGISPurplishBlueMapProvider : ArcGISMapProviderBase
    {
        /// <summary>
        /// Public and writable, so any code can point every later request at another template.
        /// </summary>
        public static string UrlFormat = "http://tiles.arcgis.com/tiles/nGt4QxSblgDfeJn9/arcgis/rest/services/World_Purplish_Blue_World/MapServer/tile/{0}/{1}/{2}";

        public static readonly ArcGISPurplishBlueMapProvider Instance = new ArcGISPurplishBlueMapProvider();

        readonly Guid id = new Guid();

        readonly string name = "";
        readonly string cnName = "";

        ArcGISPurplishBlueMapProvider()
        {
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

        /// <summary>
        /// ArcGIS addresses a tile as level/row/column.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // Zoom fills the level, Y the row and X the column. Example: zoom 3, X 5, Y 2 end the
            // address with "tile/3/2/5".
            return GetTileImageUsingHttp(string.Format(UrlFormat, zoom, pos.Y, pos.X));
        }
    }
}
