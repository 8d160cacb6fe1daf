/*
 * Declares one shared 3D map provider whose static constructor calls
 * KnownMapDataSetLoader.AutoLoad and then assigns Instance with no condition. The overrides return
 * a fixed Guid, an English name and a Chinese name. GetTileImage delegates to the inherited
 * GetTileImageUsingHttp2, using a URL format from SelvaNorMapHelper.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 汉中市EDuShi3D基础地图(秦岭创新谷、央企大厦) 2020-09
    /// </summary>
    public class SelvaNorHanzhong2MapProvider : SelvaNor3DMapProviderBase
    {
        /// <summary>
        /// Readonly and assigned once in the static constructor, so every caller shares this one
        /// object.
        /// </summary>
        public static readonly SelvaNorHanzhong2MapProvider Instance;

        private readonly Guid _id = new Guid("D294145F-46AD-4D22-BBC9-D0B47F21D636");
        private readonly string _name = "SelvaNor3D Hanzhong 2";
        private readonly string _cnName = "电子地图3D汉中";

        static SelvaNorHanzhong2MapProvider()
        {
            KnownMapDataSetLoader.AutoLoad();
            // Creating the instance runs the field initializers, which fix _id, _name and _cnName
            // for it.
            Instance = new SelvaNorHanzhong2MapProvider();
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
            // Uses the two-argument form of SelvaNorMapHelper.GetUrlFormat with the "433" code,
            // along with the "@20200103" and "ymap" arguments.
            return GetTileImageUsingHttp2(pos, zoom, string.Empty, SelvaNorMapHelper.GetUrlFormat(pos, zoom, "433"), "@20200103", "ymap");
        }

        private string GetUrlFormat(GPoint pos, int zoom, string mapCode)
        {
            return string.Empty;
        }
    }
}
