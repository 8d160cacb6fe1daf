using System;
using GalbeRo.CommonTypes;

namespace GalbeRo.Business.Download
{
    /// <summary>
    /// The tile's place under the names the data check uses (level, row, column) and its place as
    /// a tile index within its level (see DownloadTaskScope.GetTileToTileindex).
    /// </summary>
    public partial class DownloadTile
    {
        public DownloadTile()
        {
            Url = string.Empty;
        }

        /// <summary>
        /// The tile of a level with the given tile index: index = Y * columns + X, with the
        /// columns of a row counted as DownloadTaskScope.GetColumnsOfLevel(level).
        /// </summary>
        public DownloadTile(int level, long tileIndex)
            : this()
        {
            long columns = DownloadTaskScope.GetColumnsOfLevel(level);
            Z = level;
            X = tileIndex % columns;
            Y = tileIndex / columns;
        }

        /// <summary>
        /// The level (Z).
        /// </summary>
        public int TileLevel
        {
            get { return Z; }
            set { Z = value; }
        }

        /// <summary>
        /// The tile row (Y).
        /// </summary>
        public long Row
        {
            get { return Y; }
            set { Y = value; }
        }

        /// <summary>
        /// The tile column (X).
        /// </summary>
        public long Column
        {
            get { return X; }
            set { X = value; }
        }

        /// <summary>
        /// The address the tile was fetched from, where the source gives one; empty when the source gives none.
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// The middle of the tile in tile units: (X + 0.5, Y + 0.5).
        /// </summary>
        public Point2D TileCenter
        {
            get { return new Point2D(X + 0.5, Y + 0.5); }
        }
    }
}
