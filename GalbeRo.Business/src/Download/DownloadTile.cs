using System;

namespace GalbeRo.Business.Download
{
    /// <summary>
    /// 按XYZ模式的下载切片结构
    /// </summary>
    [Serializable]
    public partial class DownloadTile
    {
        #region ATTRIBUTES

        /// <summary>
        /// X行
        /// </summary>
        public long X { get; set; }

        /// <summary>
        /// Y列
        /// </summary>
        public long Y { get; set; }

        /// <summary>
        /// Z级别
        /// </summary>
        public int Z { get; set; }

        /// <summary>
        /// 切片原始数据
        /// </summary>
        public byte[] Data { get; set; }

        /// <summary>
        /// 该切片是否为空白切片
        /// </summary>
        public bool IsEmptyTile { get; set; }

        /// <summary>
        /// 是否下载失败
        /// </summary>
        public bool IsFailTile { get; set; }

        /// <summary>
        /// 是否已成功下载并记录到数据库
        /// </summary>
        public bool IsStoredSuccess { get; set; }

        /// <summary>
        /// 下载重试次数
        /// </summary>
        public short DownloadTimes { get; set; }

        #region NTree 数据库专用的属性


        /// <summary>
        /// 切片所在的Bundle文件的索引
        /// </summary>
        public long QueryBundleIndex { get; set; }


        /// <summary>
        /// 切片所在的Bundle文件中的索引
        /// </summary>
        public long QueryBundleTileIndex { get; set; }


        #endregion

        #endregion

        #region METHODS

        /// <summary>
        /// 判断其他切片是否在左边切片
        /// </summary>
        /// <param name="tile"></param>
        /// <returns></returns>
        public bool LessThan(DownloadTile tile)
        {
            // Tiles on different zoom levels are never ordered, so both LessThan and GreaterThan
            // return false for them.
            if (tile.Z == this.Z)
            {
                // Number of tile columns at this level, 2^Z; for Z = 3 that is 8.
                long nrows = 1 << tile.Z;
                var dis = Math.Abs(tile.X - this.X);
                // A gap of more than half the world width is taken as wrapping across the
                // antimeridian, so the larger X counts as the left tile. With nrows = 8, X = 7 is
                // left of X = 0 because the gap 7 exceeds 4.
                if (dis > nrows / 2)
                {
                    if (this.X > tile.X)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
                else
                {
                    // Within half the world width, plain column order decides.
                    if (this.X < tile.X)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 判断其他切片是否在右边切片
        /// </summary>
        /// <param name="tile"></param>
        /// <returns></returns>
        public bool GreaterThan(DownloadTile tile)
        {
            // Mirrors LessThan with the same wrap-around handling, so the two methods agree for
            // tiles far apart.
            if (tile.Z == this.Z)
            {
                if (tile.LessThan(this))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public override string ToString()
        {
            return string.Format("X={0},Y={1},Z={2}", this.X, this.Y, this.Z);
        }

        #endregion
    }
}
