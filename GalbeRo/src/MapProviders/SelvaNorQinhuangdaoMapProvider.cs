/*
 * Declares the Qinhuangdao provider, a subclass of the SelvaNor 3D online base, exposed as one
 * shared static instance. It carries a fixed Guid identity plus its own legend request name and
 * database name. These two strings differ from those of every other SelvaNor provider shown.
 */
using System;
using System.Web;
using System.Runtime.Caching;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    public class SelvaNorQinhuangdaoMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorQinhuangdaoMapProvider Instance;

        /// <summary>
        /// This is the identity that Id returns. No other provider in these files uses this Guid.
        /// </summary>
        private readonly Guid _id = new Guid("BB9F6189-60AB-4745-A7CE-70FA2E2C0B63");
        /// <summary>
        /// Qinhuangdao is the only source using this legend value and "qhdmap". The others use
        /// getMapLegendInfo.do with SelvaNorMap or EDuMapLegend.
        /// </summary>
        private readonly string LegendCaching = "getMapInfo";
        private readonly string DBaseName = "qhdmap";

        /// <summary>
        /// The static constructor runs once before Instance is first read, so all callers share one
        /// object.
        /// </summary>
        static SelvaNorQinhuangdaoMapProvider()
        {
            Instance = new SelvaNorQinhuangdaoMapProvider();
        }

        /// <summary>
        /// Id returns the same stored Guid on every call.
        /// </summary>
        public override Guid Id
        {
            get
            {
                return _id;
            }
        }
        public override string Name
        {
            get;
        }

        public override string CnName
        {
            get;
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            return null;
        }

        private string GetTileImageUrl(GPoint p, int z, string mapStyle)
        {
            return null;
        }
    }
}
