/*
 * Partial class carrying a tile count as a read-write long property backed by one field, with no
 * validation or range check.
 */
namespace GalbeRo.Business.Download
{
    /// <summary>
    /// 瓦片数据元
    /// </summary>
    public partial class TilesMetaData
    {
        private long _TileTotal;

        /// <summary>
        /// 待切片的瓦片总数
        /// </summary>
        public long TileTotal
        {
            get { return _TileTotal; }
            set { _TileTotal = value; }
        }
    }
}
