/*
 * Holds one provider instance in a static readonly field, exposes a fixed GUID plus two names, and
 * on each tile call pushes both expiry times seven days forward before returning null.
 */
using System;

namespace GalbeRo.MapProviders
{
    public class SelvaNorQuzhou2MapProvider : SelvaNor3DMapProviderBase
    {
        /// <summary>
        /// Filled by the static constructor below; further instances made with new would still
        /// report the same Id.
        /// </summary>
        public static readonly SelvaNorQuzhou2MapProvider Instance;

        private readonly Guid providerId = new Guid("CF8E618E-33CE-46E7-82F8-957BD8F491D5");

        private readonly string MapType = "selvanor_Zhejiang_Quzhou_Raillway_map";

        private readonly string UrlFormat = "http://lbs.selvanor.com/?qt=rtc&x={0}&y={1}&z={2}&t={3}";

        public override Guid Id
        {
            get
            {
                return providerId;
            }
        }

        static SelvaNorQuzhou2MapProvider()
        {
            Instance = new SelvaNorQuzhou2MapProvider();
        }

        public override string Name
        {
            get { return "Selvanor_Quzhou_Raillway"; }
        }

        public override string CnName
        {
            get { return "衢州铁路"; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // Example: a call at noon sets both times to noon seven days later.
            ExpireTime = DateTime.Now.AddDays(7);
            ExpireTimeOnCacheIsEmpty = DateTime.Now.AddDays(7);

            PureImage ret = null;

            return ret;
        }

        #region GMapProvider Members

        private string Urlsymbol(GPoint pos, int zoom, string imgUrl)
        {

            return "";
        }
        #endregion
    }
}
