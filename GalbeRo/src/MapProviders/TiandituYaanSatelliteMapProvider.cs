/*
 * Provides satellite tiles on the 3857 base, using a WMTSProjection built from a GetCapabilities
 * URL as its projection. GetTileImage needs the Capabilities object: it reads the tile matrix
 * identifier for the requested zoom from the first layer's first tile matrix set, then fetches the
 * tile over HTTP.
 */
using System;
using GalbeRo.CommonTypes.OGC.WMTS;
using GalbeRo;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    public class TiandituYaanSatelliteMapProvider : TiandituProviderBase3857
    {
        public static string YaanUrlFormat;
        public static readonly string WMTSUrl;
        public static readonly TiandituYaanSatelliteMapProvider Instance;

        private WMTSGetCapabilities Capabilities;

        private PureProjection projection;
        readonly Guid id;
        readonly string name;
        readonly string cnName;

        static TiandituYaanSatelliteMapProvider()
        {
            YaanUrlFormat = @"vrfnw//cg//ln/123_-f_1yQb~kNv_8x_0y_tk~_x_011/5~clpj//lp//bsnlslolplc/slm/akmhko.p-lpj";
            WMTSUrl = @"http://t4.tianditu.com/img_c/wmts?SERVICE=WMTS&REQUEST=GetCapabilities&VERSION=1.0.0";
            Instance = new TiandituYaanSatelliteMapProvider();
        }

        public override PureProjection Projection
        {
            get
            {
                // Created once on first read from WMTSUrl and reused for later calls.
                if (projection == null)
                {
                    projection = new WMTSProjection( WMTSUrl );
                }
                return projection;
            }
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
    
        public override PureImage GetTileImage( GPoint pos, int zoom )
        {
            // With no capabilities there is no tile matrix identifier to look up, so no request is
            // made and null is returned. Otherwise the zoom is used directly as an index into
            // TileMatrixs, so it must lie within that list.
            if( Capabilities == null )
                return null; 

            // Only placeholders 3 to 5 appear, so the tile matrix identifier for the zoom, x and y
            // land in l, x and y; the earlier arguments are never read.
            string url = string.Format( @"http://t4.tianditu.gov.cn/DataServer?T=img_c&x={4}&y={5}&l={3}", WMTSUrl, @"tk=YOUR_TIANDITU_TOKEN",  @"&tilematrixset=", Capabilities.Contents.Layers[ 0 ].TileMatrixSetLinks[ 0 ].TileMatrixSet.TileMatrixs[ zoom ].Identifier, pos.X, pos.Y);

            return GetTileImageUsingHttp( url, "" );
        }
    }
}
