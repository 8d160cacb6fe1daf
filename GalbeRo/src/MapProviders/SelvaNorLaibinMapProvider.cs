using System;

using Newtonsoft.Json;
using GalbeRo.MapProviders;
namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 贵州乐宾的Provider
    /// </summary>
    public class SelvaNorLaibinMapProvider : SelvaNor3DOnlineMapProviderBase
    {
        /// <summary>
        /// 静态字段，可被子类使用，实例化一次
        /// </summary>
        public static readonly SelvaNorLaibinMapProvider Instance;
        /// <summary>
        /// 静态构造函数
        /// </summary>
        static SelvaNorLaibinMapProvider()
        {
            // The runtime runs this static constructor once, before Instance is first read, so
            // every caller shares this one object. The public constructor can still create others.
            Instance = new SelvaNorLaibinMapProvider();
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
        /// Returns null, so callers that show or compare provider names must handle a missing
        /// value.
        /// </summary>
        public override string Name => null;

        /// <summary>
        /// 中文名
        /// </summary>
        public override string CnName => null;
        private readonly string name;
        /// <summary>
        /// Yields the type's default for any tile position and zoom, so callers must treat the
        /// result as possibly empty.
        /// </summary>
        public override PureImage GetTileImage(GPoint pos, int zoom) => default;
        private readonly string cnName;
        /// <summary>
        /// 无参构造函数
        /// </summary>
        public SelvaNorLaibinMapProvider() { }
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
