/*
 * Serves gray-styled ArcGIS street tiles by filling the shared ArcGIS URL template with a service
 * name and the tile coordinates. Projection, offset type and overlays come from
 * ArcGISMapProviderBase, and the private constructor leaves Instance as the only object.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 灰白地图
    /// </summary>
    public class ArcGISGrayMapProvider : ArcGISMapProviderBase
    {
        public static readonly ArcGISGrayMapProvider Instance;

        readonly Guid id = new Guid("07358BFC-7C08-6F69-064D-5006F9C5D272");
        readonly string name = "ArcGIS-Gray";
        readonly string runame = "灰白";

        ArcGISGrayMapProvider()
        {
        }

        static ArcGISGrayMapProvider()
        {
            Instance = new ArcGISGrayMapProvider();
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
            get { return runame; }
        }

        /// <summary>
        /// The tile of the gray street map service ChinaOnlineStreetGray (tile/zoom/row/column).
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // The row is pos.Y and the column is pos.X, so a tile with X=5 and Y=3 at zoom 4 fills
            // zoom 4, row 3, column 5.
            return GetTileImageUsingHttp(string.Format(ConstVar.ARCGIS_MAP_URL, "ChinaOnlineStreetGray", zoom, pos.Y, pos.X));
        }
    }
}
