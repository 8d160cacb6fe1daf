using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Text;

namespace GalbeRo.DB
{
    public static partial class SQLiteHelper
    {
        /// <summary>
        /// Connection string of the region database. It is missing from the first commit, so the
        /// string names no file.
        /// </summary>
        public static readonly string CONNECTION = string.Empty;

        /// <summary>
        /// A hidden string of the program (a statement text). Nothing is decoded: the number
        /// comes back as text.
        /// </summary>
        static string GetText(int id)
        {
            return id.ToString(CultureInfo.InvariantCulture);
        }

        static string GetConnectionPrefix()
        {
            return "Data Source=";
        }

        /// <summary>
        /// True when the file is missing (it will be made plain) or starts with the plain SQLite
        /// header; an encrypted database has none.
        /// </summary>
        static bool IsPlainDatabase(string dataSource, string password)
        {
            if (!File.Exists(dataSource))
            {
                return true;
            }
            byte[] header = new byte[16];
            using (FileStream file = File.OpenRead(dataSource))
            {
                int read = file.Read(header, 0, header.Length);
                return read == 0 || Encoding.ASCII.GetString(header, 0, read).StartsWith("SQLite format 3");
            }
        }

        static SQLiteConnection CreateEncryptedConnection(string dataSource, string password)
        {
            SQLiteConnection conn = new SQLiteConnection(GetConnectionPrefix() + dataSource);
            conn.SetPassword(password);
            return conn;
        }

        /// <summary>
        /// Runs a query and returns its rows in a DataSet. Errors are left to the caller.
        /// </summary>
        public static DataSet ExcuteDataSet(SQLiteConnection conn, string sql, SQLiteParameter[] parameters = null, SQLiteTransaction transAction = null)
        {
            DataSet ds = new DataSet();
            using (SQLiteCommand command = new SQLiteCommand(sql, conn))
            {
                SetParameters(command.Parameters, parameters);
                if (transAction != null)
                    command.Transaction = transAction;
                using (var adapter = new SQLiteDataAdapter(command))
                {
                    adapter.MissingSchemaAction = MissingSchemaAction.Add;
                    adapter.Fill(ds);
                }
            }
            return ds;
        }
    }
}
