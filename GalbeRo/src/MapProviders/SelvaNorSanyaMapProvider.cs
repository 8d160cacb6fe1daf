/*
 * Declares the Sanya provider, a subclass of the SelvaNor 3D online base, exposed as one shared
 * static instance. It pairs a fixed Guid identity with the legend request name and database name
 * it shares with the Beijing and Shanghai providers.
 */
using System;
using System.Web;
using System.Runtime.Caching;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    public class SelvaNorSanyaMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorSanyaMapProvider Instance;

        /// <summary>
        /// This fixed Guid is returned by Id and is unique among the SelvaNor providers in these
        /// files.
        /// </summary>
        private readonly Guid _id = new Guid("1AACC063-D4DB-4C1B-B8A5-502675E34424");
        private readonly string LegendCaching = "getMapLegendInfo.do";
        private readonly string DBaseName = "SelvaNorMap";

        /// <summary>
        /// Runs once before Instance is first used, so every reference points to the same provider.
        /// </summary>
        static SelvaNorSanyaMapProvider()
        {
            Instance = new SelvaNorSanyaMapProvider();
        }

        /// <summary>
        /// Id returns the stored field, so the value never changes.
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
