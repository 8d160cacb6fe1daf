/*
 * Provides one shared map provider instance, identified by a fixed GUID, whose tile method
 * refreshes both inherited expiry times and then yields no image.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;

namespace GalbeRo.MapProviders
{
    public class SelvaNorNantong2MapProvider : SelvaNor3DMapProviderBase
    {
        public static readonly SelvaNorNantong2MapProvider Instance;

        private readonly Guid providerId = new Guid("70105A4E-6665-498A-A2BA-03C21855DF06");

        private readonly string MapType = "selvanor_jiangsu_nantong_tiger1_map";

        /// <summary>
        /// Four positional slots, {0} to {3}, fill the x, y, z and t query values in that order.
        /// </summary>
        private readonly string UrlFormat = "http://lbs.selvanor.com/?qt=rtc&x={0}&y={1}&z={2}&t={3}";

        public override Guid Id
        {
            get
            {
                return providerId;
            }
        }

        static SelvaNorNantong2MapProvider()
        {
            Instance = new SelvaNorNantong2MapProvider();

        }

        public override string Name
        {
            get { return "Selvanor_Nantong_Bus_Route"; }
        }

        public override string CnName
        {
            get { return "南通公交线路"; }
        }

        /// <summary>
        /// Returns null whatever the position and zoom, after both expiry times are set.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            ExpireTime = DateTime.Now.AddDays(7);
            ExpireTimeOnCacheIsEmpty = DateTime.Now.AddDays(7);

            PureImage ret = null;

            return ret;
        }

        #region GMapProvider Members

        /// <summary>
        /// Returns an empty string whatever arguments it gets.
        /// </summary>
        private string Urlsymbol(GPoint pos, int zoom, string imgUrl)
        {

            return "";
        }
        #endregion
}
}
