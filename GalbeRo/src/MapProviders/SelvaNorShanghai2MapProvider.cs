/*
 * Exposes a singleton map provider keyed by a fixed GUID; its tile lookup moves both inherited
 * expiry times to seven days from now and yields null instead of an image.
 */
using System;
using ICSharpCode.SharpZipLib.Zip;

namespace GalbeRo.MapProviders
{
    public class SelvaNorShanghai2MapProvider : SelvaNor3DMapProviderBase
    {
        public static readonly SelvaNorShanghai2MapProvider Instance;

        private readonly Guid providerId = new Guid("39C55538-C3E6-4B68-8593-DDFBD982DE21");

        private readonly string MapType = "selvanor_Shanghai_Bus_Route";

        private readonly string UrlFormat = "http://lbs.selvanor.com/?qt=rtc&x={0}&y={1}&z={2}&t={3}";

        public override Guid Id
        {
            get
            {
                return providerId;
            }
        }

        /// <summary>
        /// Runs once, before the first access to Instance, so every reader of Instance gets the
        /// same object.
        /// </summary>
        static SelvaNorShanghai2MapProvider()
        {
            Instance = new SelvaNorShanghai2MapProvider();

        }

        public override string Name
        {
            get { return "Selvanor_Shanghai_Bus_Route"; }
        }

        public override string CnName
        {
            get { return "上海公交线路"; }
        }

        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            ExpireTime = DateTime.Now.AddDays(7);
            // Set alongside ExpireTime from a separate DateTime.Now read, so the two can differ by
            // the few ticks between the reads.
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
