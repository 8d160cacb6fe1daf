/*
 * Serves warm-styled ArcGIS street tiles from the ChinaOnlineStreetWarm service by filling the
 * shared ArcGIS URL template. The static constructor creates the single Instance, and the identity
 * overrides return fixed values.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class ArcGISWarmMapProvider : ArcGISMapProviderBase
    {
        public static readonly ArcGISWarmMapProvider Instance;

        readonly Guid id = new Guid("F82B7330-0B7C-4071-95FC-C0B8493A3820");
        readonly string name = "ArcGIS-Warm";
        readonly string runame = "暖色";

        /// <summary>
        /// Because the constructor is private, Instance is the only object of this provider.
        /// </summary>
        ArcGISWarmMapProvider()
        {
        }

        static ArcGISWarmMapProvider()
        {
            Instance = new ArcGISWarmMapProvider();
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
        /// The tile of the warm street map service ChinaOnlineStreetWarm (tile/zoom/row/column).
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // The arguments are zoom, then pos.Y as the row, then pos.X as the column, matching
            // the template order.
            return GetTileImageUsingHttp(string.Format(ConstVar.ARCGIS_MAP_URL, "ChinaOnlineStreetWarm", zoom, pos.Y, pos.X));
        }
    }
}
