/*
 * Declares the Chengdu provider, a subclass of the SelvaNor 3D online base, exposed as one shared
 * static instance. It has a fixed Guid identity, the same legend request name as most sibling
 * providers, and the database name it shares with Shenzhen.
 */
using System;
using System.Web;
using System.Runtime.Caching;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    public class SelvaNorChengduMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorChengduMapProvider Instance;

        /// <summary>
        /// This is the Guid that Id hands back. It differs from every other SelvaNor provider's
        /// Guid in these files.
        /// </summary>
        private readonly Guid _id = new Guid("325F09BF-F0D9-4322-B900-C30B595BC2D1");
        private readonly string LegendCaching = "getMapLegendInfo.do";
        /// <summary>
        /// Chengdu shares EDuMapLegend with Shenzhen. Sanya, Beijing and Shanghai use SelvaNorMap
        /// with the same legend setting.
        /// </summary>
        private readonly string DBaseName = "EDuMapLegend";

        /// <summary>
        /// Runs once, before the first access to Instance, so only one Chengdu provider object is
        /// created through this path.
        /// </summary>
        static SelvaNorChengduMapProvider()
        {
            Instance = new SelvaNorChengduMapProvider();
        }

        /// <summary>
        /// Reads the stored field rather than building a Guid on each call.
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
