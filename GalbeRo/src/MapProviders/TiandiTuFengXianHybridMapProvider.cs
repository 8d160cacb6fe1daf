using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图丰县混合图: the Fengxian satellite layer with the imagery labels (cia) on top.
    /// </summary>
    public class TiandiTuFengXianHybridMapProvider : GalbeRoProvider
    {
        public static readonly TiandiTuFengXianHybridMapProvider Instance;

        public static string UrlFormat;

        readonly Guid id = new Guid("95B961C8-CC68-435F-AD35-045870FA50BD");
        readonly string name = "TiandiTuFengXianHybridMap";
        readonly string cnName = "天地图丰县混合图";

        GalbeRoProvider[] overlays;

        static TiandiTuFengXianHybridMapProvider()
        {
            UrlFormat = @"http://t{3}.tianditu.cn/cia_c/wmts?SERVICE=WMTS&REQUEST=GetTile&VERSION=1.0.0&STYLE=default&TILEMATRIXSET=c&FORMAT=tiles&LAYER=cia&TILECOL={1}&TILEROW={2}&TILEMATRIX={0}&tk=YOUR_TIANDITU_KEY";
            // Created after the pattern is set, so an instance never sees an unset pattern.
            Instance = new TiandiTuFengXianHybridMapProvider();
        }

        public override Guid Id
        {
            get { return id; }
        }

        public override PureProjection Projection
        {
            get { return Projections.WGS84Projection.Instance; }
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
                    // Cached after the first read. The Fengxian satellite source comes first and
                    // this labels source second, and both use the WGS84 projection.
                    overlays = new GalbeRoProvider[] { TiandiTuFengXianSatelliteMapProvider.Instance, this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // The host digit goes into {3}.
            string url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GalbeRoProvider.GetServerNum(pos, 7));

            return GetTileImageUsingHttp(url, "");
        }
    }
}
