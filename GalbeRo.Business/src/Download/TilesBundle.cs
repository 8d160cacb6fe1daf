/*
 * Describes a bundle of tiles at one level as a list of index segments plus a start and an end
 * tile, and maps between indexes and tiles. GetTile turns an index into a tile from the segment
 * that holds it, falling back to EndTile; GetTileIndex goes the other way, giving a tile's offset
 * from the start of its segment. The Serializable attribute lets the bundle be serialized together
 * with its segments.
 */
using System;
using System.Collections.Generic;

namespace GalbeRo.Business.Download
{
    /// <summary>
    /// 切片包
    /// </summary>
    [Serializable]
    public class TilesBundle
    {
        
        private DownloadTile endTile;

        private DownloadTile startTile;
        /// <summary>
        /// Bundle level, used by CheckTilesBundle to compute tile envelopes.
        /// </summary>
        int _Level = 0;

        public int Level
        {
            get { return _Level; }
            set { _Level = value; }
        }

        long _TileSize = 0;

        public long TileSize
        {
            get { return _TileSize; }
        }

        List<TileSegment> _TileSegments = new List<TileSegment>();

        public List<TileSegment> TileSegments
        {
            get { return _TileSegments; }
            set { _TileSegments = value; }
        }

        public DownloadTile StartTile
        {
            get { return startTile; }
            set { startTile = value; }
        }
        public DownloadTile EndTile
        {
            get { return endTile; }
            set { endTile = value; }
        }

        /// <summary>
        /// Returns the tile for an index inside the first segment whose Start..End range holds it.
        /// The tile is built from the index itself, which already includes Start. An index outside every
        /// segment yields EndTile.
        /// </summary>
        public DownloadTile GetTile(long index)
        {
            TileSegment segment;
            for (int i = 0; i < TileSegments.Count; ++i)
            {
                segment = TileSegments[i];
                // Both bounds are inclusive, and the first matching segment wins when segments
                // overlap.
                if (segment.Start <= index && segment.End >= index)
                {
                    return new DownloadTile(segment.Level, index);
                }
            }
            return EndTile;
        }

        /// <summary>
        /// Finds the first segment at the tile's level whose Start..End range, converted with
        /// GetTileToTileindex, holds the tile's index, and returns the offset from Start: a Start
        /// index of 100 and a tile index of 104 give 4. Returns -1 when no segment matches.
        /// </summary>
        public long GetTileIndex(DownloadTile tile)
        {
            for (int i = 0; i < TileSegments.Count; i++)
            {
                // Same value on every iteration, since it depends only on the tile.
                long tileIndex = DownloadTaskScope.GetTileToTileindex(tile);
                TileSegment segment = this.TileSegments[i];
                if ((segment.Level == tile.TileLevel) &&
                     (DownloadTaskScope.GetTileToTileindex(segment.Start) <= tileIndex) &&
                      (DownloadTaskScope.GetTileToTileindex(segment.End) >= tileIndex))
                {
                    return tileIndex - DownloadTaskScope.GetTileToTileindex(segment.Start);
                }
            }
            return -1L;
        }
    }
}
