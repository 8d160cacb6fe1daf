/*
 * Provides a single shared map provider with a constant GUID and two display names; each tile
 * request renews both expiry times for seven days and returns no image.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;

namespace GalbeRo.MapProviders
{
    public class SelvaNorShangyuMapProvider : SelvaNor3DMapProviderBase
    {
        public static readonly SelvaNorShangyuMapProvider Instance;

        /// <summary>
        /// Parsed from a fixed literal, so the Id stays the same across runs.
        /// </summary>
        private readonly Guid providerId = new Guid("00AD7070-FE40-43DF-A848-27A9E1F3F85F");

        private readonly string MapType = "selvanor_Zhejiang_Shangyu_Bus_Line_map";

        private readonly string UrlFormat = "http://lbs.selvanor.com/?qt=rtc&x={0}&y={1}&z={2}&t={3}";

        public override Guid Id
        {
            get
            {
                return providerId;
            }
        }

        static SelvaNorShangyuMapProvider()
        {
            Instance = new SelvaNorShangyuMapProvider();
        }

        public override string Name
        {
            get { return "Selvanor_Shanghu_Bus_Line"; }
        }

        public override string CnName
        {
            get { return "上虞公交线路"; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            ExpireTime = DateTime.Now.AddDays(7);
            ExpireTimeOnCacheIsEmpty = DateTime.Now.AddDays(7);

            // ret is never assigned, so null goes back for every position and zoom.
            PureImage ret = null;

            return ret;
        }

        #region GMapProvider Members

        /// <summary>
        /// Returns an empty string for any input.
        /// </summary>
        private string Urlsymbol(GPoint pos, int zoom, string imgUrl)
        {

            return "";
        }
        #endregion
    }
}
