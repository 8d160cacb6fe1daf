using System;
using System.Data.SQLite;
using System.IO;

namespace GalbeRo
{
    /// <summary>
    /// Tiles kept in a SQLite file, table Tiles: one row a tile, keyed by the source's DbId, x, y
    /// and zoom, with the time (UTC ticks) it was stored. File and table are made on first use.
    /// </summary>
    public class SQLiteTileCache
    {
        /// <summary>
        /// The database file.
        /// </summary>
        public readonly string File;

        bool created;

        public SQLiteTileCache(string file)
        {
            File = file;
        }

        /// <summary>
        /// The tile of source dbId at pos and zoom, or null.
        /// </summary>
        public byte[] GetImageFromCache(int dbId, GPoint pos, int zoom)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = Command(conn, "SELECT Tile FROM Tiles WHERE DbId = @db AND X = @x AND Y = @y AND Zoom = @z", dbId, pos, zoom))
            {
                return cmd.ExecuteScalar() as byte[];
            }
        }

        /// <summary>
        /// Stores tile as the tile of source dbId at pos and zoom, replacing the one kept before.
        /// False when the database can't be written.
        /// </summary>
        public bool PutImageToCache(byte[] tile, int dbId, GPoint pos, int zoom)
        {
            try
            {
                using (SQLiteConnection conn = Open())
                using (SQLiteCommand cmd = Command(conn, "INSERT OR REPLACE INTO Tiles (DbId, X, Y, Zoom, CacheTime, Tile) VALUES (@db, @x, @y, @z, @time, @tile)", dbId, pos, zoom))
                {
                    cmd.Parameters.AddWithValue("@time", DateTime.UtcNow.Ticks);
                    cmd.Parameters.AddWithValue("@tile", tile);
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error(ex);
                return false;
            }
        }

        /// <summary>
        /// Deletes the tiles stored before date, of source dbId or, when it is null, of all
        /// sources. Returns how many were deleted.
        /// </summary>
        public int DeleteOlderThan(DateTime date, int? dbId)
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = new SQLiteCommand("DELETE FROM Tiles WHERE CacheTime < @time" + (dbId.HasValue ? " AND DbId = @db" : string.Empty), conn))
            {
                cmd.Parameters.AddWithValue("@time", date.ToUniversalTime().Ticks);
                if (dbId.HasValue)
                {
                    cmd.Parameters.AddWithValue("@db", dbId.Value);
                }
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Gives the space of deleted tiles back to the file system.
        /// </summary>
        public void Vacuum()
        {
            using (SQLiteConnection conn = Open())
            using (SQLiteCommand cmd = new SQLiteCommand("VACUUM", conn))
            {
                cmd.ExecuteNonQuery();
            }
        }

        SQLiteConnection Open()
        {
            if (!created)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(File));
            }
            // Map tabs read while the cache writer writes: a locked file is waited for, not failed.
            SQLiteConnection conn = new SQLiteConnection("Data Source=" + File + ";Default Timeout=10");
            conn.Open();
            if (!created)
            {
                using (SQLiteCommand cmd = new SQLiteCommand("CREATE TABLE IF NOT EXISTS Tiles (DbId INTEGER NOT NULL, X INTEGER NOT NULL, Y INTEGER NOT NULL, Zoom INTEGER NOT NULL, CacheTime INTEGER NOT NULL, Tile BLOB NOT NULL, PRIMARY KEY (DbId, X, Y, Zoom))", conn))
                {
                    cmd.ExecuteNonQuery();
                }
                created = true;
            }
            return conn;
        }

        static SQLiteCommand Command(SQLiteConnection conn, string sql, int dbId, GPoint pos, int zoom)
        {
            SQLiteCommand cmd = new SQLiteCommand(sql, conn);
            cmd.Parameters.AddWithValue("@db", dbId);
            cmd.Parameters.AddWithValue("@x", pos.X);
            cmd.Parameters.AddWithValue("@y", pos.Y);
            cmd.Parameters.AddWithValue("@z", zoom);
            return cmd;
        }
    }
}
