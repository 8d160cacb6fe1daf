/*
 * Provides a WGS84 annotation tile layer that lists only itself as overlay and reports
 * IsEmptyAreaNotReturnData as true. GetTileImage fills a WMTS GetTile template with the zoom, tile
 * X and tile Y and downloads the tile over HTTP. It switches to the https template only for zooms
 * 15 to 17.
 */
using System;

using GalbeRo.Projections;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图供应商 
    /// </summary>
    public class TiandiTuZheJiangAnnoProvider : GalbeRoProvider
    {
        public static readonly TiandiTuZheJiangAnnoProvider Instance;

        public static string UrlFormat;
        public static string SecureUrlFormat1;

        readonly Guid id;
        readonly string name;
        readonly string cnName;

        static TiandiTuZheJiangAnnoProvider()
        {
            // TileMatrix takes {0} as the zoom, TileRow takes {1} as tile X, and TileCol takes {2}
            // as tile Y; UrlFormat has no {3}, so the server number passed to it is not used.
            UrlFormat = "http://www.tdtzj.cn/wmts/?width=256&height=256&layer=cva&style=default&tilematrixset=w&Service=WMTS&Request=GetTile&Version=1.0.0&Format=image%2Fpng&TileMatrix={0}&TileCol={2}&TileRow={1}";
            SecureUrlFormat1 = "http{3}://www.tdtzj.cn/wmts/?width=256&height=256&layer=cva&style=default&tilematrixset=w&Service=WMTS&Request=GetTile&Version=1.0.0&Format=image%2Fpng&TileMatrix={0}&TileCol={2}&TileRow={1}";

            Instance = new TiandiTuZheJiangAnnoProvider();
        }

        GalbeRoProvider[] overlays;

        public override Guid Id
        {
            get { return id; }
        }

        public override PureProjection Projection
        {
            get { return WGS84Projection.Instance; }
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
                    overlays = new GalbeRoProvider[] { this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            string url;
            url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));

            // Passing "s" for {3} turns the scheme into https; e.g. zoom 16 fetches over https,
            // while zoom 14 or 18 stays on the http UrlFormat.
            if (zoom >= 15 && zoom <= 17)
            {
                url = string.Format(SecureUrlFormat1, zoom, pos.X, pos.Y, "s");
            }

            return GetTileImageUsingHttp(url, "");
        }
    }
}
