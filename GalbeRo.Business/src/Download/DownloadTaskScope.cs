using System.Collections.Generic;
using System.Linq;
using GalbeRo.CommonTypes;

namespace GalbeRo.Business.Download
{
    /// <summary>
    /// The area and levels a task covers, as the data check reads them: its levels, its calculated
    /// tiles, its envelope and whether a tile belongs to it. Tiles are also numbered within their
    /// level (tile index = Y * columns + X) so a run of tiles can be held as two numbers.
    /// </summary>
    public class DownloadTaskScope
    {
        private readonly DownloadTask task;

        public DownloadTaskScope(DownloadTask task)
        {
            this.task = task;
        }

        /// <summary>
        /// The lowest level of the task.
        /// </summary>
        public int MinLevel
        {
            get { return task.MinLevel; }
        }

        /// <summary>
        /// The highest level of the task.
        /// </summary>
        public int MaxLevel
        {
            get { return task.MaxLevel; }
        }

        /// <summary>
        /// The tiles where the task's area meets the tile grid: the task's calculated tiles.
        /// </summary>
        public TilesMetaData Intersection
        {
            get
            {
                TilesMetaData calculated = task.LTilesMetadatas;
                // A task read back from its file has its tiles in its tile file only: the total
                // is the file's.
                if (calculated.Levels.Count == 0 && calculated.TileTotal == 0)
                {
                    calculated.TileTotal = task.TileTotal;
                }
                return calculated;
            }
        }

        /// <summary>
        /// The folder name of the task's own data (its name).
        /// </summary>
        public string RegionDataDirName
        {
            get { return task.Name; }
        }

        /// <summary>
        /// The task's area in degrees (longitude as X, latitude as Y).
        /// </summary>
        public BoundingBox VectorEnvelope
        {
            get { return task.SourceBBox; }
        }

        /// <summary>
        /// Whether tile files copied by the data check are written encrypted (Ext.Encrypt, key
        /// 3307) rather than byte for byte.
        /// </summary>
        public bool EncryptKey3307 { get; set; }

        /// <summary>
        /// Gives the envelope of a tile; null means Web Mercator tiles.
        /// </summary>
        public LayerGeoreferencer Georeferencer { get; set; }

        /// <summary>
        /// Whether tile (x, y) of the level is one of the task's tiles: one of its calculated
        /// segments holds it, or, for a task read back from its file, its tile file lists it.
        /// </summary>
        public bool CheckCross(long x, long y, int level)
        {
            LevelTilesMetadata levelTiles = task.LTilesMetadatas.Levels.FirstOrDefault(l => l.Z == level);
            if (levelTiles == null)
            {
                return task.HasTile(level, x, y);
            }
            foreach (TileSegment segment in levelTiles.Segments)
            {
                if (segment.Row == y && segment.StartColumn <= x && x <= segment.EndColumn)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The number of tile columns a row of the level is counted with: 2^(level + 1), room for
        /// grids two tiles wide at level 0 (geographic) as for square ones (Mercator).
        /// </summary>
        public static long GetColumnsOfLevel(int level)
        {
            return 1L << (level + 1);
        }

        /// <summary>
        /// The tile index of tile (x, y) of a level.
        /// </summary>
        public static long GetTileToTileindex(int level, long x, long y)
        {
            return y * GetColumnsOfLevel(level) + x;
        }

        /// <summary>
        /// The tile index of a tile within its level.
        /// </summary>
        public static long GetTileToTileindex(DownloadTile tile)
        {
            return GetTileToTileindex(tile.Z, tile.X, tile.Y);
        }

        /// <summary>
        /// A tile index stays as it is (segment starts and ends are tile indexes already).
        /// </summary>
        public static long GetTileToTileindex(long tileIndex)
        {
            return tileIndex;
        }
    }
}
