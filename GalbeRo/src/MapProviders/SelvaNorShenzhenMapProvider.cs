/*
 * Declares the Shenzhen provider, a subclass of the SelvaNor 3D online base, exposed as one shared
 * static instance. It carries a fixed Guid identity, the common legend request name, and the
 * database name it shares with Chengdu.
 */
using System;
using GalbeRo;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 深圳E度实景地图
    /// </summary>
    public class SelvaNorShenzhenMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        public static readonly SelvaNorShenzhenMapProvider Instance;

        /// <summary>
        /// This is the Guid returned by Id. It differs from those of the Beijing, Chengdu,
        /// Qinhuangdao, Sanya and Shanghai providers.
        /// </summary>
        private readonly Guid _id = new Guid("AA23A353-CFA4-431C-B2CE-DC3D60D44025");
        private readonly string LegendCaching = "getMapLegendInfo.do";
        /// <summary>
        /// Shenzhen shares EDuMapLegend with Chengdu. Sanya, Beijing and Shanghai use SelvaNorMap
        /// under the same legend setting.
        /// </summary>
        private readonly string DBaseName = "EDuMapLegend";

        /// <summary>
        /// Runs once before Instance is first read, so every caller receives the same provider
        /// object.
        /// </summary>
        static SelvaNorShenzhenMapProvider()
        {
            Instance = new SelvaNorShenzhenMapProvider();
        }

        /// <summary>
        /// Id returns the stored field, so the value is stable across calls.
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
