using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using GalbeRo.Business.Download;

namespace GalbeRo.Business.DB
{
    /// <summary>
    /// The .azdb tile file of a download task: a SQLite file holding
    /// <list type="bullet">
    /// <item>MapTile (ZoomLevel, TileX, TileY, TileData, DownloadStatus, Mark): one row per tile of
    /// the task, written as the download goes (the export reads it page by page);</item>
    /// <item>metadata (name, value): name, bounds (left,top,right,bottom), MapLevels and format,
    /// as the offline source AZDBMapProvider reads them;</item>
    /// <item>tiles: a view of the stored tiles of MapTile as zoom_level, tile_column, tile_row,
    /// tile_data, which AZDBMapProvider reads for the preview.</item>
    /// </list>
    /// </summary>
    public static class AZDBSQLiteHelper
    {
        /// <summary>
        /// DownloadStatus of a tile not fetched yet.
        /// </summary>
        public const int TileWaiting = 0;

        /// <summary>
        /// DownloadStatus of a stored tile.
        /// </summary>
        public const int TileSuccess = 1;

        /// <summary>
        /// DownloadStatus of a tile whose fetch failed.
        /// </summary>
        public const int TileFailed = 2;

        /// <summary>
        /// DownloadStatus of a tile the source has nothing for.
        /// </summary>
        public const int TileNotExist = 3;

        /// <summary>
        /// A read-write connection to the file, created when missing; a busy file is waited for
        /// up to 30 seconds.
        /// </summary>
        public static SQLiteConnection GetConnection(string dbPath)
        {
            SQLiteConnectionStringBuilder sb = new SQLiteConnectionStringBuilder();
            sb.DataSource = dbPath;
            sb.Add("Version", 3);
            sb.DefaultTimeout = 30;
            SQLiteConnection conn = new SQLiteConnection(sb.ConnectionString);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// Makes the tables and the view of a new tile file.
        /// </summary>
        public static void CreateTables(SQLiteConnection conn)
        {
            Execute(conn, "CREATE TABLE IF NOT EXISTS metadata (name TEXT PRIMARY KEY, value TEXT);"
                + "CREATE TABLE IF NOT EXISTS MapTile (ZoomLevel INTEGER NOT NULL, TileX INTEGER NOT NULL, TileY INTEGER NOT NULL, TileData BLOB, DownloadStatus INTEGER NOT NULL DEFAULT 0, Mark INTEGER NOT NULL DEFAULT 0, PRIMARY KEY (ZoomLevel, TileX, TileY));"
                + "CREATE INDEX IF NOT EXISTS MapTile_DownloadStatus ON MapTile (DownloadStatus);"
                + "CREATE VIEW IF NOT EXISTS tiles AS SELECT ZoomLevel AS zoom_level, TileX AS tile_column, TileY AS tile_row, TileData AS tile_data FROM MapTile WHERE DownloadStatus = 1;");
        }

        /// <summary>
        /// Sets a metadata value.
        /// </summary>
        public static void SetMetadata(SQLiteConnection conn, string name, string value)
        {
            using (SQLiteCommand command = new SQLiteCommand("INSERT OR REPLACE INTO metadata (name, value) VALUES (@name, @value);", conn))
            {
                command.Parameters.AddWithValue("@name", name);
                command.Parameters.AddWithValue("@value", value);
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A metadata value of a tile file, or null when it has none of that name.
        /// </summary>
        public static string GetMetadataItemFromDB(string dbPath, string name)
        {
            using (SQLiteConnection conn = GetConnection(dbPath))
            using (SQLiteCommand command = new SQLiteCommand("SELECT value FROM metadata WHERE name = @name;", conn))
            {
                command.Parameters.AddWithValue("@name", name);
                object value = command.ExecuteScalar();
                return value == null || value == DBNull.Value ? null : value.ToString();
            }
        }

        /// <summary>
        /// Lists the tiles of segments as not fetched yet (a tile listed already keeps its row).
        /// </summary>
        public static void InsertWaitingTiles(SQLiteConnection conn, int z, IEnumerable<TileSegment> segments)
        {
            using (SQLiteTransaction transaction = conn.BeginTransaction())
            using (SQLiteCommand command = new SQLiteCommand("INSERT OR IGNORE INTO MapTile (ZoomLevel, TileX, TileY, DownloadStatus, Mark) VALUES (@z, @x, @y, 0, 0);", conn, transaction))
            {
                SQLiteParameter px = command.Parameters.Add("@x", System.Data.DbType.Int64);
                SQLiteParameter py = command.Parameters.Add("@y", System.Data.DbType.Int64);
                command.Parameters.AddWithValue("@z", z);
                foreach (TileSegment segment in segments)
                {
                    py.Value = segment.Row;
                    for (long x = segment.StartColumn; x <= segment.EndColumn; x++)
                    {
                        px.Value = x;
                        command.ExecuteNonQuery();
                    }
                }
                transaction.Commit();
            }
        }

        /// <summary>
        /// Up to limit tiles not fetched yet, in row order after rowid afterRowId; lastRowId is
        /// the rowid of the last one given (afterRowId when none).
        /// </summary>
        public static List<DownloadTile> GetWaitingTiles(SQLiteConnection conn, long afterRowId, int limit, out long lastRowId)
        {
            List<DownloadTile> result = new List<DownloadTile>();
            lastRowId = afterRowId;
            using (SQLiteCommand command = new SQLiteCommand("SELECT rowid, ZoomLevel, TileX, TileY FROM MapTile WHERE DownloadStatus = 0 AND rowid > @after ORDER BY rowid LIMIT @limit;", conn))
            {
                command.Parameters.AddWithValue("@after", afterRowId);
                command.Parameters.AddWithValue("@limit", limit);
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        lastRowId = reader.GetInt64(0);
                        result.Add(new DownloadTile { Z = reader.GetInt32(1), X = reader.GetInt64(2), Y = reader.GetInt64(3) });
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// The number of tiles in each DownloadStatus: [waiting, success, failed, not exist].
        /// </summary>
        public static long[] CountTilesByStatus(SQLiteConnection conn)
        {
            long[] counts = new long[4];
            using (SQLiteCommand command = new SQLiteCommand("SELECT DownloadStatus, COUNT(*) FROM MapTile GROUP BY DownloadStatus;", conn))
            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    int status = reader.GetInt32(0);
                    if (status >= 0 && status < counts.Length)
                    {
                        counts[status] = reader.GetInt64(1);
                    }
                }
            }
            return counts;
        }

        /// <summary>
        /// The number of tiles of each level.
        /// </summary>
        public static Dictionary<int, long> CountTilesByLevel(SQLiteConnection conn)
        {
            Dictionary<int, long> counts = new Dictionary<int, long>();
            using (SQLiteCommand command = new SQLiteCommand("SELECT ZoomLevel, COUNT(*) FROM MapTile GROUP BY ZoomLevel;", conn))
            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    counts[reader.GetInt32(0)] = reader.GetInt64(1);
                }
            }
            return counts;
        }

        /// <summary>
        /// Whether the file lists tile (x, y) of level z.
        /// </summary>
        public static bool HasTile(SQLiteConnection conn, int z, long x, long y)
        {
            using (SQLiteCommand command = new SQLiteCommand("SELECT COUNT(*) FROM MapTile WHERE ZoomLevel = @z AND TileX = @x AND TileY = @y;", conn))
            {
                command.Parameters.AddWithValue("@z", z);
                command.Parameters.AddWithValue("@x", x);
                command.Parameters.AddWithValue("@y", y);
                return Convert.ToInt64(command.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// Tiles of a status, all levels, up to limit.
        /// </summary>
        public static List<DownloadTile> GetTilesOfStatus(SQLiteConnection conn, int status, int limit)
        {
            List<DownloadTile> result = new List<DownloadTile>();
            using (SQLiteCommand command = new SQLiteCommand("SELECT ZoomLevel, TileX, TileY FROM MapTile WHERE DownloadStatus = @status LIMIT @limit;", conn))
            {
                command.Parameters.AddWithValue("@status", status);
                command.Parameters.AddWithValue("@limit", limit);
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        result.Add(new DownloadTile { Z = reader.GetInt32(0), X = reader.GetInt64(1), Y = reader.GetInt64(2), IsFailTile = status == TileFailed });
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Sets tiles of one status to another; the number of tiles changed.
        /// </summary>
        public static int ChangeStatus(SQLiteConnection conn, int fromStatus, int toStatus)
        {
            using (SQLiteCommand command = new SQLiteCommand("UPDATE MapTile SET DownloadStatus = @to WHERE DownloadStatus = @from;", conn))
            {
                command.Parameters.AddWithValue("@from", fromStatus);
                command.Parameters.AddWithValue("@to", toStatus);
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Marks stored tiles without image bytes as failed, so they are fetched again; the number
        /// of tiles marked.
        /// </summary>
        public static int MarkEmptyStoredTilesFailed(SQLiteConnection conn)
        {
            using (SQLiteCommand command = new SQLiteCommand("UPDATE MapTile SET DownloadStatus = 2 WHERE DownloadStatus = 1 AND (TileData IS NULL OR length(TileData) = 0);", conn))
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The average size in bytes of the stored tiles, 0 when none is stored.
        /// </summary>
        public static long GetAverageTileSize(SQLiteConnection conn)
        {
            using (SQLiteCommand command = new SQLiteCommand("SELECT AVG(length(TileData)) FROM MapTile WHERE DownloadStatus = 1;", conn))
            {
                object value = command.ExecuteScalar();
                return value == null || value == DBNull.Value ? 0 : Convert.ToInt64(value);
            }
        }

        /// <summary>
        /// The DownloadStatus a fetched tile is stored with: failed, stored (image bytes) or not
        /// existing at the source (no bytes).
        /// </summary>
        public static int GetStatusOf(DownloadTile tile)
        {
            if (tile.IsFailTile)
            {
                return TileFailed;
            }
            return tile.Data != null && tile.Data.Length > 0 ? TileSuccess : TileNotExist;
        }

        /// <summary>
        /// Stores fetched tiles in one transaction: their bytes, their DownloadStatus (GetStatusOf)
        /// and Mark 1 for a blank tile filled in by the download. changes[s] is the change in the
        /// number of tiles of status s.
        /// </summary>
        public static void WriteTiles(SQLiteConnection conn, IList<DownloadTile> tiles, long[] changes)
        {
            using (SQLiteTransaction transaction = conn.BeginTransaction())
            using (SQLiteCommand select = new SQLiteCommand("SELECT DownloadStatus FROM MapTile WHERE ZoomLevel = @z AND TileX = @x AND TileY = @y;", conn, transaction))
            using (SQLiteCommand update = new SQLiteCommand("UPDATE MapTile SET TileData = @data, DownloadStatus = @status, Mark = @mark WHERE ZoomLevel = @z AND TileX = @x AND TileY = @y;", conn, transaction))
            {
                foreach (DownloadTile tile in tiles)
                {
                    int status = GetStatusOf(tile);
                    select.Parameters.Clear();
                    select.Parameters.AddWithValue("@z", tile.Z);
                    select.Parameters.AddWithValue("@x", tile.X);
                    select.Parameters.AddWithValue("@y", tile.Y);
                    object old = select.ExecuteScalar();
                    if (old == null || old == DBNull.Value)
                    {
                        // Not one of the task's tiles.
                        continue;
                    }
                    update.Parameters.Clear();
                    update.Parameters.AddWithValue("@data", status == TileSuccess ? (object)tile.Data : DBNull.Value);
                    update.Parameters.AddWithValue("@status", status);
                    update.Parameters.AddWithValue("@mark", tile.IsEmptyTile ? 1 : 0);
                    update.Parameters.AddWithValue("@z", tile.Z);
                    update.Parameters.AddWithValue("@x", tile.X);
                    update.Parameters.AddWithValue("@y", tile.Y);
                    update.ExecuteNonQuery();
                    changes[Convert.ToInt32(old)]--;
                    changes[status]++;
                }
                transaction.Commit();
            }
        }

        private static void Execute(SQLiteConnection conn, string sql)
        {
            using (SQLiteCommand command = new SQLiteCommand(sql, conn))
            {
                command.ExecuteNonQuery();
            }
        }
    }
}
