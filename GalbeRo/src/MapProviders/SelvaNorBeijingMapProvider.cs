/*
 * Declares the Beijing provider, a subclass of the SelvaNor 3D online base, exposed as one shared
 * static instance. It pairs a fixed Guid identity with a legend request name and a database name.
 * The Sanya and Shanghai providers use the same two strings.
 */
using System;
using System.Web;
using System.Runtime.Caching;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    public class SelvaNorBeijingMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorBeijingMapProvider Instance;

        /// <summary>
        /// This is the fixed Guid that Id returns. Each SelvaNor provider in these files uses a
        /// different value.
        /// </summary>
        private readonly Guid _id = new Guid("766E8692-7DC8-4936-B1F7-9255CB7A32FC");
        private readonly string LegendCaching = "getMapLegendInfo.do";
        private readonly string DBaseName = "SelvaNorMap";

        /// <summary>
        /// The runtime runs a static constructor once, before Instance is first read, so every
        /// caller gets the same object.
        /// </summary>
        static SelvaNorBeijingMapProvider()
        {
            Instance = new SelvaNorBeijingMapProvider();
        }

        /// <summary>
        /// Id returns the stored field, so the value stays the same for the instance's lifetime.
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
