using System;

using Newtonsoft.Json;
using GalbeRo.MapProviders;
namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 已作废
    /// </summary>
    public class SelvaNorPingliangMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        /// <summary>
        /// 静态字段，可被子类使用，实例化一次
        /// </summary>
        public static readonly SelvaNorPingliangMapProvider Instance;
        /// <summary>
        /// 静态构造函数
        /// </summary>
        static SelvaNorPingliangMapProvider()
        {
            // Assigned once by the type initializer, which the runtime guards against concurrent
            // first access. Later reads always see this same instance.
            Instance = new SelvaNorPingliangMapProvider();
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
        /// Null is returned instead of a name. Lookups or labels keyed on Name must tolerate null.
        /// </summary>
        public override string Name => null;
        private readonly string name;

        /// <summary>
        /// 中文名
        /// </summary>
        public override string CnName => null;
        private readonly string cnName;

        /// <summary>
        /// Every pos and zoom gives the default value. Callers that draw tiles should skip an
        /// absent image.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom) => default;

        /// <summary>
        /// 无参构造函数
        /// </summary>
        public SelvaNorPingliangMapProvider() { }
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
