using System;
using GalbeRo.Projections;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 天地图海南地图(无注记): the vector map under the Hainan map.
    /// </summary>
    public class TiandituHaiNanNoAnnoMapProvider : TiandituProviderBase4326
    {
        /// <summary>
        /// Single shared instance, created last in the static constructor after the URL format is
        /// set.
        /// </summary>
        public static readonly TiandituHaiNanNoAnnoMapProvider Instance;

        public static string UrlFormat;

        readonly Guid id;
        readonly string name;
        readonly string cnName;

        TiandituHaiNanNoAnnoMapProvider()
        {
            id = new Guid("{E4F2A7E7-A2D0-4AFD-8FC8-B8ED8758B0C6}");
            name = "TiandituHaiNanNoAnnoMapProvider";
            cnName = "天地图海南(无注记)";
        }

        static TiandituHaiNanNoAnnoMapProvider()
        {
            UrlFormat = "http://t{3}.tianditu.gov.cn/DataServer?T=vec_w&x={1}&y={2}&l={0}";

            // Must stay after the format assignment so the instance never sees a null format.
            Instance = new TiandituHaiNanNoAnnoMapProvider();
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
            get
            {
                return name;
            }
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

        GalbeRoProvider[] overlays;
        public override GalbeRoProvider[] Overlays
        {
            get
            {
                if (overlays == null)
                {
                    // Drawn alone; the Hainan map lists it beneath its own layer.
                    overlays = new GalbeRoProvider[] { this };
                }
                return overlays;
            }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // The national server with a server number from 0 to 6.
            string url = string.Format(UrlFormat, zoom, pos.X, pos.Y, GetServerNum(pos, 7));

            // The second argument is passed as an empty string.
            return GetTileImageUsingHttp(url, "");
        }
    }
}
