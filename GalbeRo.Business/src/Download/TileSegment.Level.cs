namespace GalbeRo.Business.Download
{
    /// <summary>
    /// The level of a segment and its first and last tile as tile indexes of that level.
    /// </summary>
    public partial class TileSegment
    {
        /// <summary>
        /// 所在级别
        /// </summary>
        public int Level { get; set; }

        /// <summary>
        /// The tile index of the first tile (StartColumn, Row).
        /// </summary>
        public long Start
        {
            get { return DownloadTaskScope.GetTileToTileindex(Level, StartColumn, Row); }
        }

        /// <summary>
        /// The tile index of the last tile (EndColumn, Row).
        /// </summary>
        public long End
        {
            get { return DownloadTaskScope.GetTileToTileindex(Level, EndColumn, Row); }
        }
    }
}
