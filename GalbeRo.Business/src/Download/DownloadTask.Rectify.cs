namespace GalbeRo.Business.Download
{
    /// <summary>
    /// The calculated tiles of a task handed out one at a time, for work done tile by tile on the
    /// task's area (the map tab's elevation download).
    /// </summary>
    public partial class DownloadTask
    {
        private readonly object rectifyLock = new object();
        private int rectifyLevelIndex;
        private int rectifySegmentIndex;
        private long rectifyColumnOffset;

        /// <summary>
        /// The next of the task's calculated tiles (LTilesMetadatas), level by level, row by row
        /// from west to east; null once every tile has been handed out.
        /// </summary>
        public DownloadTile GetOneRightTileToRectify()
        {
            lock (rectifyLock)
            {
                while (rectifyLevelIndex < LTilesMetadatas.Levels.Count)
                {
                    LevelTilesMetadata level = LTilesMetadatas.Levels[rectifyLevelIndex];
                    if (rectifySegmentIndex >= level.Segments.Count)
                    {
                        rectifyLevelIndex++;
                        rectifySegmentIndex = 0;
                        rectifyColumnOffset = 0;
                        continue;
                    }
                    TileSegment segment = level.Segments[rectifySegmentIndex];
                    if (rectifyColumnOffset >= segment.TileSize)
                    {
                        rectifySegmentIndex++;
                        rectifyColumnOffset = 0;
                        continue;
                    }
                    DownloadTile tile = new DownloadTile { X = segment.StartColumn + rectifyColumnOffset, Y = segment.Row, Z = level.Z };
                    rectifyColumnOffset++;
                    return tile;
                }
                return null;
            }
        }
    }
}
