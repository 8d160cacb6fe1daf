using System;

using Newtonsoft.Json;
using GalbeRo.MapProviders;
namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 九江的Provider
    /// </summary>
    public class SelvaNorJiujiangMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        /// <summary>
        /// 静态字段，可被子类使用，实例化一次
        /// </summary>
        public static readonly SelvaNorJiujiangMapProvider Instance;
        /// <summary>
        /// 静态构造函数
        /// </summary>
        static SelvaNorJiujiangMapProvider()
        {
            // The type initializer sets Instance once, before first access, and the runtime
            // guarantees it runs only one time even under concurrent first use.
            Instance = new SelvaNorJiujiangMapProvider();
        }

        /// <summary>
        /// GUID 型的ID.
        /// </summary>
        public override Guid Id => default;
        readonly Guid id;

        /// <summary>
        /// provider name.
        /// </summary>
        public override string Name => null;
        private readonly string name;

        /// <summary>
        /// 中文名
        /// </summary>
        public override string CnName => null;
        private readonly string cnName;

        /// <summary>
        /// Result is default for every tile coordinate and zoom level. Callers must handle a
        /// missing image.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom) => default;

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public SelvaNorJiujiangMapProvider() { }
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
