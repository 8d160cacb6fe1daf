using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 抚州3D地图2：SelvaNor3D Fuzhou 2
    /// </summary>
    public class SelvaNorFuzhou2MapProvider : SelvaNor3DMapProviderBase
    {
        /// <summary>
        /// Assigned unconditionally by the static constructor, without calling AutoLoad first.
        /// </summary>
        public static readonly SelvaNorFuzhou2MapProvider Instance;

        private readonly Guid _id = new Guid("8A375A4B-BBF4-4227-A9A3-EBF9FE8F0045");
        private readonly string _name = "SelvaNor3D Fuzhou 2";
        private readonly string _cnName = "电子地图3D抚州";

        static SelvaNorFuzhou2MapProvider()
        {
            // Unlike most sibling providers, KnownMapDataSetLoader.AutoLoad is not called before
            // the instance is created here.
            Instance = new SelvaNorFuzhou2MapProvider();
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
            // Passes this provider's own code string to SelvaNorMapHelper.GetUrlFormat, along with
            // the "@20210510" and "ymap" arguments.
            return GetTileImageUsingHttp2(pos, zoom, string.Empty, SelvaNorMapHelper.GetUrlFormat(pos, zoom, "433", "11C00C1C178A8E"), "@20210510", "ymap");
        }

        /// <summary>
        /// Always returns an empty string, and GetTileImage does not call it.
        /// </summary>
        private string GetUrlFormat(GPoint pos, int zoom, string mapCode)
        {
            return string.Empty;
        }
    }

}
