/*
 * Provides a hybrid tile layer on the China2000 projection, listing the ChongQing satellite
 * provider before itself as overlays. GetTileImage builds a WMTS GetTile URL whose TILEMATRIX,
 * TILEROW and TILECOL come from the zoom, tile Y and tile X, puts a server number from
 * GetServerNum in the host name, then downloads the tile over HTTP.
 */
using System;

using GalbeRo.Projections;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图供应商 
    /// </summary>
    public class TiandituChongQingHybridMapProvider : GalbeRoProvider
    {
        public static readonly TiandituChongQingHybridMapProvider Instance;

        /// <summary>
        /// 卫星影像地址
        /// </summary>
        public static string UrlFormat;
        public static string SecureUrlFormat1;

        readonly Guid id;
        readonly string name;
        readonly string cnName;

        static TiandituChongQingHybridMapProvider()
        {
            // Placeholders: {0} is the zoom, {1} is tile X as TILECOL, {2} is tile Y as TILEROW,
            // and {3} is the server number in the host.
            UrlFormat = "http://cqghy{3}.map.cq.gov.cn/CQGHYWMTS/tile.do?REQUEST=GetTile&SERVICE=WMTS&VERSION=1.0.0&LAYER=CQGHY&STYLE=default&TILEMATRIXSET=CQGHY_img&TILEMATRIX={0}&TILEROW={2}&TILECOL={1}&FORMAT=image/jpeg";

            SecureUrlFormat1 = "http{3}://cqghy{4}.map.cq.gov.cn/CQGHYWMTS/tile.do?REQUEST=GetTile&SERVICE=WMTS&VERSION=1.0.0&LAYER=CQGHY&STYLE=default&TILEMATRIXSET=CQGHY_img&TILEMATRIX={0}&TILEROW={2}&TILECOL={1}&FORMAT=image/jpeg";

            Instance = new TiandituChongQingHybridMapProvider();
        }

        GalbeRoProvider[] overlays;

        public override Guid Id
        {
            get { return id; }
        }

        public override PureProjection Projection
        {
            get { return China2000Projection.Instance; }
        }

        public override string Name
        {
            get { return name; }
        }

        public override string CnName
        {
            get { return cnName; }
        }

        public override bool IsEmptyAreaNotReturnData
        {
            get { return true; }
        }

        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    overlays = new GalbeRoProvider[] { TiandituChongQingSatelliteMapProvider.Instance, this};
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;
            url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));
            // Above zoom 6 the matrix level is the zoom minus one, the empty fourth argument
            // leaves the scheme as plain http, and the server number moves to {4}; e.g. zoom 10
            // requests TILEMATRIX=9, while zoom 6 uses UrlFormat with TILEMATRIX=6.
            if (zoom > 6)
                url = string.Format(SecureUrlFormat1, zoom - 1, pos.X, pos.Y, "", GetServerNum(pos, 7));
            return GetTileImageUsingHttp(url, "");
        }
    }
}
