using System;

using Newtonsoft.Json;
using GalbeRo.MapProviders;
namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 已作废
    /// </summary>
    public class SelvaNorYulinMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        /// <summary>
        /// 静态字段，可被子类使用，实例化一次
        /// </summary>
        public static readonly SelvaNorYulinMapProvider Instance;
        /// <summary>
        /// 静态构造函数
        /// </summary>
        static SelvaNorYulinMapProvider()
        {
            // The runtime executes this once, before the first access to Instance, so all users
            // receive the same shared provider object.
            Instance = new SelvaNorYulinMapProvider();
        }

        /// <summary>
        /// GUID 型的ID.
        /// </summary>
        public override Guid Id => default;

        /// <summary>
        /// provider name.
        /// </summary>

        readonly Guid id;

        /// <summary>
        /// Name is null. Any dictionary or comparison using it must accept a null value.
        /// </summary>
        public override string Name => null;
        private readonly string name;

        /// <summary>
        /// 中文名
        /// </summary>
        public override string CnName => null;
        private readonly string cnName;
        /// <summary>
        /// Produces default for every tile position and zoom level, so the caller must cope with no
        /// image.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom) => default;
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public SelvaNorYulinMapProvider() { }
        /// <summary>
        /// 通过Tile坐标和层级，获取要下载到的图像。
        /// </summary>
        /// <param name="pos">The pos.</param>
        /// <param name="zoom">The zoom.</param>
        /// <param name="mapType">The map type.</param>
        /// <returns>System.String.</returns>

        string MakeTileImageUrl(GPoint pos, int zoom, string mapType) => default;
    }
}
