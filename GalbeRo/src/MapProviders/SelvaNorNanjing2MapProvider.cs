/*
 * Defines a singleton map provider with a fixed GUID and names; every tile request sets both
 * expiry times seven days ahead and returns null.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class SelvaNorNanjing2MapProvider : SelvaNor3DMapProviderBase
    {
        /// <summary>
        /// Set once by the static constructor, which runs before the first access, so it is never
        /// read as null.
        /// </summary>
        public static readonly SelvaNorNanjing2MapProvider Instance;

        private readonly Guid providerId = new Guid("3C0D611F-D9B1-4991-ADD6-34FA8E421C97");

        private readonly string MapType = "selvanor_nanjing_tiger2_map";

        private readonly string UrlFormat = "http://lbs.selvanor.com/?qt=rtc&x={0}&y={1}&z={2}&t={3}";

        public override Guid Id
        {
            get
            {
                return providerId;
            }
        }

        static SelvaNorNanjing2MapProvider()
        {
            Instance = new SelvaNorNanjing2MapProvider();
        }

        public override string Name
        {
            get { return "Selvanor_Nanjing_Bus_Route"; }
        }

        public override string CnName
        {
            get { return "南京公交站点"; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // Both times are recomputed from local time on each call, so every request pushes them
            // to seven days after itself.
            ExpireTime = DateTime.Now.AddDays(7);
            ExpireTimeOnCacheIsEmpty = DateTime.Now.AddDays(7);

            PureImage ret = null;

            return ret;
        }

        #region GMapProvider Members

        private string Urlsymbol(GPoint pos, int zoom,string imgUrl)
        {

            return "";
        }
        #endregion
    }
}
