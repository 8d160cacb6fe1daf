
/*
 * Shared base for the Apollo providers. Subclasses inherit the plate carrée projection, WGS84
 * offsets and an overlays list. A static constructor sets a server count of three and a WMTS
 * elevation URL template once, before the type is first used.
 */
namespace GalbeRo.MapProviders
{
    public abstract class ErdasApolloMapProviderBase : GalbeRoProvider
    {
        public static readonly int maxServer;
        public static string UrlFormat;
        GalbeRoProvider[] overlays;

        public ErdasApolloMapProviderBase()
            : base()
        {
        }

        public override PureProjection Projection
        {
            get { return PlateCarreeProjection.Instance; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get { return overlays; }
        }

        public override GalbeRo.Util.OffsetType OffsetType
        {
            get { return GalbeRo.Util.OffsetType.WGS84; }
        }

        #region Static

        static ErdasApolloMapProviderBase()
        {
            maxServer = 3;
            // {0} fills a path segment, {1} the tile matrix, {2} the column and {3} the row.
            // UrlFormat is public and writable, so any code may replace it after this point.
            UrlFormat = "http://tiles.erdasapollo.net/geoprocessing-0-usa/services/dataservices/elevation/{0}?PRODUCTID=global&QUALITYID=srtm&SERVICE=WMTS&VERSION=1.0.0&REQUEST=GetTile&LAYER=srtm&STYLE=STANDARD&TILEMATRIXSET=EPSG%3A4326&TILEMATRIX={1}&TILEROW={3}&TILECOL={2}&FORMAT=image%2Fx-atb";

        }
        #endregion
    }
}
