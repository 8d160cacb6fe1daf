/*
 * Declares one shared 3D map provider whose static constructor calls
 * KnownMapDataSetLoader.AutoLoad before creating the single Instance. Its overrides return a fixed
 * Guid, an English name and a Chinese name. GetTileImage here makes no request and returns null.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 抚顺3D地图2
    /// </summary>
    public class SelvaNorFushun2MapProvider : SelvaNor3DMapProviderBase
    {
        public static readonly SelvaNorFushun2MapProvider Instance;

        private readonly Guid _id = new Guid("2EF9A9FC-7A1B-49AE-85AE-CBB6515D2C1D");
        private readonly string _name = "SelvaNor3D Fushun 2";
        private readonly string _cnName = "电子地图3D抚顺";

        static SelvaNorFushun2MapProvider()
        {
            // Runs before Instance is built, so whatever AutoLoad does is finished by the time the
            // field initializers and constructor of the new instance execute.
            KnownMapDataSetLoader.AutoLoad();
            if (1 == 1)
            {
                Instance = new SelvaNorFushun2MapProvider();
            }
        }

        /// <summary>
        /// 地图ID
        /// </summary>
        public override Guid Id
        {
            get
            {
                return _id;
            }
        }

        /// <summary>
        /// 英文名称
        /// </summary>
        public override string Name
        {
            get
            {
                return _name;
            }
        }

        /// <summary>
        /// 中文名称
        /// </summary>
        public override string CnName
        {
            get
            {
                return _cnName;
            }
        }

        /// <summary>
        /// 获取平铺图Image对象（二次封装）。
        /// </summary>
        /// <param name="pos">行列数。</param>
        /// <param name="zoom">缩放等级。</param>
        /// <returns>成功返回对应Image对象，失败返回null值。</returns>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // Callers get null for every position and zoom, which is the value the doc comment
            // gives for a failed fetch.
            return null;
        }

        private string CheckUrlFormat(GPoint pos, int zoom, string mapCode)
        {
            return string.Empty;
        }
    }

}
