/*
 * Declares the Shanghai provider, a subclass of the SelvaNor 3D online base, exposed as one shared
 * static instance. It holds a fixed Guid identity and the same legend request name and database
 * name as the Beijing and Sanya providers.
 */
using System;
using System.Web;
using System.Runtime.Caching;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    public class SelvaNorShanghaiMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorShanghaiMapProvider Instance;

        /// <summary>
        /// This is the Guid that Id returns. Each sibling provider in these files uses its own
        /// distinct value.
        /// </summary>
        private readonly Guid _id = new Guid("1D4291DD-DC9F-40AF-BD1C-EE9B71BA4AEE");
        private readonly string LegendCaching = "getMapLegendInfo.do";
        private readonly string DBaseName = "SelvaNorMap";

        /// <summary>
        /// The runtime calls this once, before Instance is first read, so a single object serves
        /// all callers.
        /// </summary>
        static SelvaNorShanghaiMapProvider()
        {
            Instance = new SelvaNorShanghaiMapProvider();
        }

        /// <summary>
        /// Id always returns the same stored field.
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
