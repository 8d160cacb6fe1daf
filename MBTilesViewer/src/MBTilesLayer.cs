using System.Data.SQLite;
using ESRI.ArcGIS.Client;

namespace MBTilesViewer
{
    /// <summary>
    /// A map layer showing the tiles of one MBTiles file (an SQLite database whose tiles table holds
    /// the images by zoom_level, tile_column and tile_row).
    /// </summary>
    public class MBTilesLayer : TiledLayer
    {
        /// <summary>
        /// The path of the .mbtiles file.
        /// </summary>
        public string TileDBFile { get; set; }

        /// <summary>
        /// The stored image of the tile at a level, row (counted from the north, as the map counts)
        /// and column; null when the file has no such tile. MBTiles counts rows from the south (TMS),
        /// so the row is flipped before the look-up.
        /// </summary>
        public override byte[] GetTileData(int level, int row, int col)
        {
            int tmsRow = (1 << level) - 1 - row;
            string connectionString = string.Format("Data Source={0}; Read Only=True; FailIfMissing=True", TileDBFile);
            using (SQLiteConnection sqlcon = new SQLiteConnection(connectionString))
            {
                sqlcon.Open();
                SQLiteCommand command = sqlcon.CreateCommand();
                command.CommandText = "SELECT [tile_data] FROM [tiles] WHERE [zoom_level] = @level AND [tile_column] = @col AND [tile_row] = @row;";
                command.Parameters.AddWithValue("@level", level);
                command.Parameters.AddWithValue("@col", col);
                command.Parameters.AddWithValue("@row", tmsRow);
                return command.ExecuteScalar() as byte[];
            }
        }
    }
}
