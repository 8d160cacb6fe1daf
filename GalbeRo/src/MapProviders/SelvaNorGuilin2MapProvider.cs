/*
 * Declares one shared 3D map provider. Its static constructor runs KnownMapDataSetLoader.AutoLoad
 * and then creates Instance, and its overrides return a fixed Guid and two names. GetTileImage
 * builds a URL format from SelvaNorMapHelper with two code strings before fetching through the
 * inherited GetTileImageUsingHttp2.
 */
using System;

namespace GalbeRo.MapProviders
{
    /// <summary>
    /// 桂林3D地图2（带标注）
    /// </summary>
    public class SelvaNorGuilin2MapProvider : SelvaNor3DMapProviderBase
    {
        public static readonly SelvaNorGuilin2MapProvider Instance;

        private readonly Guid _id = new Guid("9AB49B03-1D04-420C-9C9C-2B09AA4BE9A7");
        private readonly string _name = "SelvaNor3D BordGuilin";
        private readonly string _cnName = "桂林3D电子地图2(带标注)";

        static SelvaNorGuilin2MapProvider()
        {
            // Called ahead of the instance constructor, so the loader's work is complete before
            // Instance exists.
            KnownMapDataSetLoader.AutoLoad();

            if (1 == 1)
            {
                Instance = new SelvaNorGuilin2MapProvider();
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
            // Passes "433" plus a second code string to the four-argument GetUrlFormat. The empty
            // third argument, "@20201113" and "ymap" go unchanged to GetTileImageUsingHttp2.
            return GetTileImageUsingHttp2(pos, zoom, string.Empty, SelvaNorMapHelper.GetUrlFormat(pos, zoom, "433", "dc!1$!22$!3$!4"), "@20201113", "ymap");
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
