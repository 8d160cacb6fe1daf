using System.Collections.Generic;

namespace GalbeRo.Business.Download
{
    /// <summary>
    /// The calculated tiles of a task, level by level, and the source they are fetched from.
    /// </summary>
    public partial class TilesMetaData
    {
        private readonly List<LevelTilesMetadata> levels = new List<LevelTilesMetadata>();

        /// <summary>
        /// The address of the source the tiles come from.
        /// </summary>
        public string URL { get; set; }

        /// <summary>
        /// The levels in the order they were calculated.
        /// </summary>
        public List<LevelTilesMetadata> Levels
        {
            get { return levels; }
        }

        /// <summary>
        /// Adds a calculated level; TileTotal grows by its tiles.
        /// </summary>
        public void Add(LevelTilesMetadata level)
        {
            levels.Add(level);
            TileTotal += level.TileCount;
        }

        /// <summary>
        /// Forgets the calculated levels; TileTotal goes back to 0.
        /// </summary>
        public void Clear()
        {
            levels.Clear();
            TileTotal = 0;
        }
    }
}
