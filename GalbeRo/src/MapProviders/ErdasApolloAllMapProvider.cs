/*
 * Fetches WMTS tiles for one fixed layer, using the plate carrée projection and WGS84 offsets
 * inherited from ErdasApolloMapProviderBase. GetTileImage fills this class's own URL template with
 * zoom and tile position, then downloads the tile, passing the referer along.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class ErdasApolloAllMapProvider : ErdasApolloMapProviderBase
    {
        public static readonly ErdasApolloAllMapProvider Instance;

        readonly Guid id = new Guid("4b2450a1-c980-4ae5-83c7-1dc673a0086d");
        readonly string urlFormat;
        readonly string referer;

        ErdasApolloAllMapProvider()
        {
            urlFormat = "http://203.0.113.20:8094/ACCESS_KEY/admincenter/ApolloServer/agsProxy/Service_tgis_proxy/MapServer/WmtsServer?Service=WMTS&Version=1.0.0&Request=GetTile&Layer=apollo_dom&Style=default&Format=image/png&TileMatrixSet=Matrix_9&TileMatrix={0}&TileRow={2}&TileCol={1}";
            referer = "http://earth.erdasapollo.net/sites/content.asp?page=measurecal";
        }

        static ErdasApolloAllMapProvider()
        {
            Instance = new ErdasApolloAllMapProvider();
        }


        #region AZProvider Members

        public override Guid Id
        {
            get
            {
                return id;
            }
        }


        public override string Name
        {
            get { return "Erdas Apollo WMTS"; }
        }


        public override string CnName
        {
            get { return "阿波罗"; }  // 阿波罗
        }
        #endregion


        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // TileMatrix takes {0}, TileCol takes {1} and TileRow takes {2}, so x becomes the
            // column and y the row: zoom 5, x 10, y 7 gives TileMatrix=5, TileRow=7, TileCol=10.
            string url = string.Format(urlFormat, zoom, pos.X, pos.Y);
            // The referer set in the constructor is passed with every request.
            return GetTileImageUsingHttp(url, referer);
        }
    }
}
