/*
 * Holds a cache's tile size in pixels and its levels exactly as passed in. The constructor stores
 * the values and the array reference without any checks.
 */
namespace GalbeRo.CommonTypes.AGS
{
    /// <summary>
    /// 缓存的切片信息：切片的像素大小和各级别
    /// </summary>
    public class CacheTileInfo
    {
        /// <summary>
        /// 切片高度（像素），conf.xml中的TileRows
        /// </summary>
        public long Rows { get; private set; }

        /// <summary>
        /// 切片宽度（像素），conf.xml中的TileCols
        /// </summary>
        public long Cols { get; private set; }

        /// <summary>
        /// 各级别，按conf.xml中的顺序
        /// </summary>
        public LODInfo[] TileInfoItems { get; private set; }

        public CacheTileInfo(long rows, long cols, LODInfo[] tileInfoItems)
        {
            Rows = rows;
            Cols = cols;
            TileInfoItems = tileInfoItems;
        }
    }
}
