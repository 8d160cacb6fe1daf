using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 阜阳3D2020地图
    /// </summary>
    public class SelvaNorFuyangMapProvider : SelvaNor3DMapProviderBase
    {
        /// <summary>
        /// Set once in the static constructor after AutoLoad and never reassigned.
        /// </summary>
        public static readonly SelvaNorFuyangMapProvider Instance;

        private readonly Guid _id = new Guid("0C34BB21-3BC7-46F6-A27E-51A12C72D780");
        private readonly string _name = "SelvaNor3D Fuyang";
        private readonly string _cnName = "电子地图3D阜阳";

        static SelvaNorFuyangMapProvider()
        {
            // Runs before Instance is created, on first use of this class.
            KnownMapDataSetLoader.AutoLoad();
            // 0x7E1 is 2017, so 2000 <= 2017 always holds and Instance is always assigned.
            if (2000 <= 0x7E1)
            {
                Instance = new SelvaNorFuyangMapProvider(); 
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
            // Unlike the two-argument overload, this passes an extra code string to
            // SelvaNorMapHelper.GetUrlFormat, along with the "@20230109" and "ymap" arguments.
            return GetTileImageUsingHttp2(pos, zoom, string.Empty, SelvaNorMapHelper.GetUrlFormat(pos, zoom, "433", "2055073151565227"), "@20230109", "ymap");
        }

        /// <summary>
        /// Always returns an empty string, and GetTileImage uses SelvaNorMapHelper instead.
        /// </summary>
        private string GetUrlFormat(GPoint pos, int zoom, string mapCode)
        {
            return string.Empty;
        }
    }
}
