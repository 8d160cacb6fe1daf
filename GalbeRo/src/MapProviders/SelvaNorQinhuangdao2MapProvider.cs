/*
 * Registers a single map provider object with its own fixed GUID and display names; asking it for
 * a tile sets both expiry times a week ahead and gives back null.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;

namespace GalbeRo.MapProviders
{
    public class SelvaNorQinhuangdao2MapProvider : SelvaNor3DMapProviderBase
    {
        public static readonly SelvaNorQinhuangdao2MapProvider Instance;

        private readonly Guid providerId = new Guid("FC00AC51-0C40-4E90-9F19-8B8317DFAA15");

        private readonly string MapType = "selvanor_hebei_qinhuangdao_tiger1_map";

        private readonly string UrlFormat = "http://lbs.selvanor.com/?qt=rtc&x={0}&y={1}&z={2}&t={3}";

        /// <summary>
        /// Backed by the readonly field, so the value cannot change after construction.
        /// </summary>
        public override Guid Id
        {
            get
            {
                return providerId;
            }
        }

        static SelvaNorQinhuangdao2MapProvider()
        {
            Instance = new SelvaNorQinhuangdao2MapProvider();

        }

        public override string Name
        {
            get { return "Selvanor_Qinhuangdao_Bus_Line"; }
        }

        public override string CnName
        {
            get { return "秦皇岛公交线路"; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            ExpireTime = DateTime.Now.AddDays(7);
            ExpireTimeOnCacheIsEmpty = DateTime.Now.AddDays(7);

            // Nothing is assigned to ret, so the method hands back null for any tile.
            PureImage ret = null;

            return ret;
        }

        #region GMapProvider Members

        /// <summary>
        /// Ignores pos, zoom and imgUrl and always yields an empty string.
        /// </summary>
        private string Urlsymbol(GPoint pos, int zoom, string imgUrl)
        {

            return "";
        }
        #endregion
    }
}
