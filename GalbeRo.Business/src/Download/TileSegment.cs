using System;

namespace GalbeRo.Business.Download
{
    /// <summary>
    /// 一行内连续的切片段
    /// </summary>
    [Serializable]
    public partial class TileSegment
    {
        /// <summary>
        /// 所在行
        /// </summary>
        public long Row { get; set; }

        /// <summary>
        /// 起始列
        /// </summary>
        public long StartColumn { get; set; }

        /// <summary>
        /// 结束列
        /// </summary>
        public long EndColumn { get; set; }

        /// <summary>
        /// 该段内的切片个数
        /// </summary>
        public long TileSize
        {
            // Both ends are inclusive, so StartColumn = EndColumn gives one tile, and columns 3..7
            // give 5.
            get { return EndColumn - StartColumn + 1; }
        }
    }
}
