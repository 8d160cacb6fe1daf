/*
 * Fetches vector tiles without annotation for this provider in the China2000 projection, drawing
 * on two different tile services. The static constructor sets a Tianditu WMTS template, whose host
 * number comes from CurrentId, and a second template that takes x, y and zoom as query parameters,
 * and then creates the shared Instance. GetTileImage picks one of these templates by zoom and
 * fetches the result over HTTP. Overlays holds only this provider.
 */
using GalbeRo;
using GalbeRo.Projections;
using System;
using System.Windows;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 湖北省海量地图无注记（GCJ02经纬度）
    /// </summary>
    public class TiandituHuBeiNoAnnoMapProvider : GalbeRoProvider
    {
        public static readonly TiandituHuBeiNoAnnoMapProvider Instance;

        public static string UrlFormat;
        public static string SecureUrlFormat1;

        private readonly Guid id;
        private readonly string name;
        private readonly string cnName;
        private GalbeRoProvider[] overlays;


        static TiandituHuBeiNoAnnoMapProvider()
        {
            UrlFormat = "http://t" + CurrentId
                + ".tianditu.cn/vec_c/wmts?SERVICE=WMTS" +
                    "&REQUEST=GetTile" +
                    "&Version=1.0.0" +
                    "&LAYER=vec" +
                    "&STYLE=default" +
                    "&TILEMATRIXSET=c" +
                    "&TILEMATRIX={0}&TILEROW={2}&TILECOL={1}";

            // Same argument order as the WMTS template: {0} is the zoom, {1} the column and {2}
            // the row.
            SecureUrlFormat1 = "http://tiles-v3.geodigital.com.cn/tiles?" +
                "x={1}&y={2}&zoom={0}&pType=IMAGE&gType=HUBEI&layers=2";

            Instance = new TiandituHuBeiNoAnnoMapProvider();
        }

        public override PureProjection Projection
        {
            get
            {
                // Every read returns the same shared projection object.
                return China2000Projection.Instance;
            }
        }

        public override Guid Id
        {
            get
            {
                return id;
            }
        }

        public override string Name
        {
            get { return name; }
        }

        public override string CnName
        {
            get
            {
                return cnName;
            }
        }

        public override bool IsEmptyAreaNotReturnData
        {
            get
            {
                return true;
            }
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
            string image = null;

            // Zoom 15 and above goes to the second service, so zoom 15 at X=3, Y=4 gives
            // x=3&y=4&zoom=15. Below 15 the Tianditu vec template is used, with TILEMATRIX equal
            // to the zoom.
            if (zoom >= 15) //湖北的路标无注记在15级发生变化，15级及以上用新的
            {
                image = string.Format(SecureUrlFormat1,
                    zoom, pos.X, pos.Y);
            }
            else
            {
                image = string.Format(UrlFormat,
                  zoom, pos.X, pos.Y,
                  GetServerNum(pos, 7));
            }

            return GetTileImageUsingHttp(image, "");
        }
    }
}
