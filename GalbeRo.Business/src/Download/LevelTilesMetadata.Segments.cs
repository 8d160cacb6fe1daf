using System.Collections.Generic;

namespace GalbeRo.Business.Download
{
    /// <summary>
    /// The tiles of the level, row by row, as segments of consecutive columns.
    /// </summary>
    public partial class LevelTilesMetadata
    {
        private readonly List<TileSegment> segments = new List<TileSegment>();

        private long tileCount;

        /// <summary>
        /// The segments of the level in the order they were added (rows from north to south).
        /// </summary>
        public List<TileSegment> Segments
        {
            get { return segments; }
        }

        /// <summary>
        /// The number of tiles of the level: the sum of its segments' tiles.
        /// </summary>
        public long TileCount
        {
            get { return tileCount; }
        }

        /// <summary>
        /// Adds the segments of a row.
        /// </summary>
        public void Add(List<TileSegment> rowSegments)
        {
            foreach (TileSegment segment in rowSegments)
            {
                segments.Add(segment);
                tileCount += segment.TileSize;
            }
        }
    }
}
