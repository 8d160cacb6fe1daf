/*
 * Serves ArcGIS ChinaOnlineCommunity street tiles through the shared ArcGIS URL template,
 * inheriting the Mercator projection and WGS84 offset type from ArcGISMapProviderBase.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class ArcGISMapProvider : ArcGISMapProviderBase
    {
        public static readonly ArcGISMapProvider Instance;

        readonly Guid id = new Guid("7F91668D-CF36-48E9-9091-9E5F6B48AABF");
        readonly string name = "ArcGIS";
        readonly string runame = "全球";

        /// <summary>
        /// This constructor is private, so code outside the class reaches the provider only through
        /// Instance, which the static constructor creates once.
        /// </summary>
        ArcGISMapProvider()
        {
        }

        static ArcGISMapProvider()
        {
            Instance = new ArcGISMapProvider();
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
        /// The tile of the street map service ChinaOnlineCommunity (tile/zoom/row/column).
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // pos.Y comes before pos.X because the template takes the row before the column.
            return GetTileImageUsingHttp(string.Format(ConstVar.ARCGIS_MAP_URL, "ChinaOnlineCommunity", zoom, pos.Y, pos.X));
        }
    }
}
