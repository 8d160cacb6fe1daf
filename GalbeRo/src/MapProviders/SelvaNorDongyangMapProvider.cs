/*
 * Defines one shared provider for a 3D tile map. A static constructor creates the single Instance,
 * and the property overrides return fixed identity values. GetTileImage builds a URL format
 * through SelvaNorMapHelper.GetUrlFormat and hands it to the inherited GetTileImageUsingHttp2.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 惠州市东洋3D地图
    /// </summary>
    public class SelvaNorDongyangMapProvider : SelvaNor3DMapProviderBase
    {
        /// <summary>
        /// Set only by the static constructor, which the runtime runs once before the type is first
        /// used, so every caller shares this object.
        /// </summary>
        public static readonly SelvaNorDongyangMapProvider Instance;

        /// <summary>
        /// Fixed identifier that Id returns unchanged; every instance gets the same value.
        /// </summary>
        private readonly Guid _id = new Guid("E9C258C5-92BA-461C-BE5B-2E108560D10A");
        private readonly string _name = "SelvaNor3D惠州市东洋";
        private readonly string _cnName = "惠州市东洋3D地图";

        static SelvaNorDongyangMapProvider()
        {
            if (1 == 1)
            {
                Instance = new SelvaNorDongyangMapProvider();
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
        /// 获取平铺图Image对象。
        /// </summary>
        /// <param name="pos">行列数。</param>
        /// <param name="zoom">缩放等级。</param>
        /// <returns>成功返回对应Image对象，失败返回null值。</returns>
        public override PureImage GetTileImage(GPoint pos, int zoom)
        {
            // Uses the three-argument GetUrlFormat with code "433" and passes the empty string,
            // "@20190831" and "ymap" straight to GetTileImageUsingHttp2.
            return GetTileImageUsingHttp2(pos, zoom, string.Empty, SelvaNorMapHelper.GetUrlFormat(pos, zoom, "433"), "@20190831", "ymap");
        }

        private string GetUrlFormat(GPoint pos, int zoom, string mapCode)
        {
            return string.Empty;
        }
    }
}
