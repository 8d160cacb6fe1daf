using System;
using System.Linq;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Data;
using System.Threading;


namespace GalbeRo.DB
{
    /// <summary>
    /// SQLiteHelper is a class that wraps up most of the boilerplate code needed to work with ADO.NET and SQLite.
    /// 
    /// This sample is written in C#.
    /// 
    /// 1.The class method pattern used by SQLiteHelper is Parameter
    /// 2.The number of parameter changes with the number of column in the sql
    /// 3.You can instantiate SQLiteHelper or just use the Static Method
    /// 4.This class works well for light-weighted data access which doesn't have too many tables,using this class indicates there isn't a backing business object to represent the data in the tables that
    /// you are updating (SQLiteHelper is for less complicated applications...). If there is a BusinessObject, then the logic could be put in as another layer, maybe in the BusinessObject as instance methods or a 
    /// separate db access class. Either way is fine.
    /// 
    /// There are three categories:
    /// a) ExecuteNonQuery
    /// b) ExecuteGetDataset --> returns a Dataset
    /// c) ExecuteDataReader --> returns a DataReader
    /// </summary>
    public static partial class SQLiteHelper
    {
        /// <summary>
        /// Both values are decoded once, when the type is first used.
        /// </summary>
        public static readonly string DB_PASSWORD = SecurityUtility.DecodeString("ENCODED_DB_PASSWORD", "DECODE_KEY");
        public static readonly string DB_PASSWORD_NEW = SecurityUtility.DecodeString("ENCODED_DB_PASSWORD_NEW", "DECODE_KEY_NEW");
        private static int connectionCount;
        #region Collection

        /// <summary>
        /// 数据库保活
        /// </summary>
        public static void Ping()
        { }
        #endregion

        /// <summary>
        /// return a SQLite conn according to the dataSource
        /// </summary>
        /// <param name="dataSource"></param>
        /// <returns></returns>
        public static SQLiteConnection GetSQLiteConn(string dataSource)
        {
            // A plain database gets an ordinary connection; any other is opened through the
            // encrypted path with the same password.
            if (IsPlainDatabase(dataSource, DB_PASSWORD))
                return new SQLiteConnection(GetConnectionPrefix() + dataSource);
            else
            {
                return CreateEncryptedConnection(dataSource, DB_PASSWORD);
            }


        }

        /// <summary>
        /// Executes the NonQuery.
        /// </summary>
        /// <param name="conn">SQLiteConnection.</param>
        /// <param name="sql">String sql</param>
        /// <returns></returns>
        public static bool ExcuteNoneQuery(SQLiteConnection conn, string sql, SQLiteParameter[] parameters = null, SQLiteTransaction transAction = null)
        {
            // On any error the message is shown to the user and false is returned; nothing is
            // thrown.
            try
            {
                using (var command = new SQLiteCommand(sql, conn))
                {

                    SetParameters(command.Parameters, parameters);

                    if (transAction != null)
                        command.Transaction = transAction;

                    command.ExecuteNonQuery();

                    command.Dispose();
                    return true;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }


        /// <summary>
        /// Reuse the command.
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="sql"></param>
        /// <param name="command"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static bool ExcuteNoneQuery(SQLiteConnection conn, string sql, SQLiteCommand command, SQLiteParameter[] parameters = null)
        {
            // The caller owns the command and keeps it open for reuse; the old parameters are
            // cleared before the new ones are bound.
            try
            {
                command.CommandText = sql;
                command.Parameters.Clear();

                SetParameters(command.Parameters, parameters);

                command.ExecuteNonQuery();

                return true;

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// executes the non query immediately:maybe locked the db
        /// </summary>
        /// <returns><c>true</c>, if non query immediately was excuteed, <c>false</c> otherwise.</returns>
        /// <param name="conn">Conn.</param>
        /// <param name="sql">Sql.</param>
        public static bool ExcuteNoneQueryImmediately(SQLiteConnection conn, string sql)
        {
            try
            {
                // Wrapping the prefixed statement in a transaction commits it at once. An error
                // before Commit leaves the transaction uncommitted when it is disposed.
                using (SQLiteTransaction transaction = conn.BeginTransaction())
                {
                    string imd = GetText(104328) + sql;
                    using (var command = new SQLiteCommand(imd, conn))
                    {
                        command.ExecuteNonQuery();
                        transaction.Commit();
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Executes the dataset.
        /// </summary>
        /// <param name="sql">String sql</param>
        /// <returns></returns>
        public static DataTable ExecuteDataTable(SQLiteConnection conn, string sql, SQLiteParameter[] parameters = null)
        {
            // An empty table is returned on failure, never null, so callers can always read Rows.
            DataTable dt = new DataTable();
            try
            {

                using (SQLiteCommand command = new SQLiteCommand(sql, conn))
                {
                    SetParameters(command.Parameters, parameters);

                    using (var adapter = new SQLiteDataAdapter(command))
                    {
                        // Add lets Fill build the columns from the result set's schema.
                        adapter.MissingSchemaAction = MissingSchemaAction.Add;
                        adapter.Fill(dt);
                        adapter.Dispose();
                    }

                    command.Dispose();
                }
                return dt;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return dt;
            }
        }

        /// <summary>
        /// Executes the execute reader.
        /// </summary>
        /// <param name="sql">String sql</param>
        /// <returns></returns>
        public static SQLiteDataReader ExecuteReader(SQLiteConnection conn, string sql)
        {
            try
            {
                using (SQLiteCommand command = new SQLiteCommand(sql, conn))
                {
                    // Closing the returned reader also closes conn. On failure the message is
                    // shown and null is returned.
                    return command.ExecuteReader(CommandBehavior.CloseConnection);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return null;
            }
        }

        public static object ExecuteScalar(SQLiteConnection conn, string sql, SQLiteParameter[] parameters = null)
        {
            try
            {
                using (SQLiteCommand command = new SQLiteCommand(sql, conn))
                {
                    SetParameters(command.Parameters, parameters);
                    return command.ExecuteScalar();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Sets the parameters.
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="parameters"></param>
        public static void SetParameters(SQLiteParameterCollection collection, SQLiteParameter[] parameters = null)
        {

            // A null array adds nothing. Null values become DBNull, so they bind as SQL NULL.
            if (parameters != null)
            {
                for (int i = 0; i < parameters.Length; i++)
                {
                    collection.Add(parameters[i]);

                    if (parameters[i].Value == null)
                        parameters[i].Value = DBNull.Value;
                }
            }
        }

        #region Common function

        /// <summary>
        /// 检测是否包含指定的Table
        /// </summary>
        /// <param name="tablename"></param>
        /// <returns></returns>
        public static bool ContainTable(SQLiteConnection conn, string tablename)
        {
            // Opens the connection when it is not open and leaves it open.
            if (conn.State != ConnectionState.Open)
                conn.Open();


            DataTable dt = ExecuteDataTable(conn, string.Concat(GetText(104394), tablename, GetText(104236)));
            // No rows means the table is absent. ExecuteDataTable also returns an empty table on
            // error, so an error also reads as absent.
            if (dt.Rows.Count == 0)
            {
                return false;
            }
            dt.Dispose();
            return true;

        }


        /// <summary>
        /// 从数据库中删除表
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public static bool DropTable(SQLiteConnection conn, string tableName)
        {
            try
            {
                // An empty name or a missing table returns false without running any SQL.
                if (string.IsNullOrEmpty(tableName) || !ContainTable(conn, tableName))
                    return false;

                using (var command = new SQLiteCommand(GetText(104400) + tableName, conn))
                {
                    command.ExecuteNonQuery();
                    return true;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 从数据库中删除View
        /// </summary>
        /// <param name="viewName"></param>
        /// <returns></returns>
        public static bool DropView(SQLiteConnection conn, string viewName)
        {
            try
            {
                // The view name is appended to the statement as is.
                string sql = GetText(104508) + viewName;
                return ExcuteNoneQuery(conn, sql);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Closes the connection.
        /// </summary>
        /// <param name="conn"></param>
        public static void CloseConnection(SQLiteConnection conn)
        {

            // Closes on a separate thread, so the caller does not wait and conn may still be open
            // when this returns.
            Thread closeThread = new Thread(delegate()
            {
                conn.Close();
            });
            closeThread.Name = "DataBase";
            closeThread.Start();
        }

        #endregion

    }
}
