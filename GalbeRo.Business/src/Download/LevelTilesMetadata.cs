/*
 * Holds the tile settings for one zoom level: the level Z, a TileSize and a BundleSize. The class
 * is partial and marked Serializable, so it can be stored together with task data.
 */
using System;

namespace GalbeRo.Business.Download
{
    /// <summary>
    /// 按XYZ模式的下载信息
    /// </summary>
    [Serializable]
    public partial class LevelTilesMetadata
    {
        #region ATTRIBUTES
        /// <summary>
        /// 获取或设置当前等级
        /// </summary>
        public int Z { get; set; }
        /// <summary>
        /// 参照GridTileSize，来决定下载存储的文件个数（默认为256）
        /// </summary>
        public long TileSize
        {
            get;
            set;
        }

        public long BundleSize { get; set; }
        #endregion
    }
}
