/*
 * Fetches AMap satellite tiles over HTTP by filling the shared AMap URL template. A single
 * instance is built in the static constructor, and the identity overrides return fixed values.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 高德卫星影像
    /// </summary>
    public class ASatelliteMapProvider : AMapProviderBase
    {
        public static readonly ASatelliteMapProvider Instance;

        readonly Guid id = new Guid("FACA3A32-E7A2-42CA-B91D-A66E4F2FFC50");
        readonly string name = "AM-Satellite";
        readonly string runame = "夜间影像";

        static ASatelliteMapProvider()
        {
            Instance = new ASatelliteMapProvider();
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
                return runame;
            }
        }

        /// <summary>
        /// The satellite tile (style "6") from the satellite servers (webst0n).
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // The template arguments go in this order: the prefix "st", a server number picked
            // from the tile position and maxServer, the style "6", column X, row Y, then zoom.
            return GetTileImageUsingHttp(string.Format(ConstVar.AMAP_URL, "st", GetServerNum(pos, maxServer), "6", pos.X, pos.Y, zoom));
        }
    }
}
