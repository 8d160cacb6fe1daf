using System;

using Newtonsoft.Json;
using GalbeRo.MapProviders;
namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 安徽芜湖的Provider
    /// </summary>
    public class SelvaNorWuhuMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        /// <summary>
        /// 静态字段，可被子类使用，实例化一次
        /// </summary>
        public static readonly SelvaNorWuhuMapProvider Instance;
        /// <summary>
        /// 静态构造函数
        /// </summary>
        static SelvaNorWuhuMapProvider()
        {
            // The static constructor fills Instance exactly once per application domain, on first
            // use of the type, before any read of this field completes.
            Instance = new SelvaNorWuhuMapProvider();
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
        /// Always returns default regardless of tile coordinates or zoom. Consumers must handle a
        /// missing image.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom) => default;

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public SelvaNorWuhuMapProvider() { }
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
