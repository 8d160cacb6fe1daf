/*
 * Checks licenses and writes user registration records against a MySQL server through one lazily
 * opened static connection. Each check or write method takes the connection from the Connection
 * property and runs one command through ExecuteScalar or ExecuteNonQuery. Both of those go through
 * PrepareCommand. Each check and write then calls Dispose in a finally block, so the next call
 * starts on a fresh connection. SQL text, procedure names and parameter names all come from
 * GetText with numeric keys. The check, write and test methods swallow exceptions and answer false
 * on failure; of these, only ConnectionTest leaves the shared connection in place.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Threading;
using MySql.Data.MySqlClient;
using System.Collections.Generic;

namespace GalbeRo.DB
{
    /// <summary>
    /// MySql数据库操作方法类
    /// </summary>
    public partial class MySQLHelper
    {
        /// <summary>
        /// Set once in the static constructor from GetText and passed as the first format argument
        /// of the CheckDogExisted query text.
        /// </summary>
        private static readonly string mysqlConnectString;
        /// <summary>
        /// Set once from GetText and passed as the first format argument of the CheckMCExisted
        /// query text.
        /// </summary>
        private static readonly string MY_PASSWORD;
        /// <summary>
        /// Connection string for the shared connection, read when the Connection property has to
        /// build a new one.
        /// </summary>
        private static string mysqlConn;
        /// <summary>
        /// The shared connection used by the query methods here; Dispose sets it to null so the
        /// next Connection access builds a new one.
        /// </summary>
        private static MySqlConnection conn;
        private static readonly object obj;

        /// <summary>
        /// Runs once before the class is first used, so the readonly fields hold their GetText
        /// values for every later call.
        /// </summary>
        static MySQLHelper()
        {
            mysqlConnectString = GetText(105594);
            MY_PASSWORD = GetText(106292);
            obj = new object();
        }

        #region 属性

        /// <summary>
        /// 获取连接
        /// </summary>
        private static MySqlConnection Connection
        {
            // Builds the shared connection lazily and opens it only when its state is Closed; any
            // other state is returned as it is. Any exception from construction or Open is
            // swallowed and the property yields null, so callers that read State or pass it on
            // fail later inside their own catch blocks.
            get
            {
                try
                {
                    if (conn == null)
                        conn = new MySqlConnection(mysqlConn);

                    if (conn.State == ConnectionState.Closed)
                        conn.Open();

                    return conn;
                }
                catch
                {

                }
                return null;
            }
        }



        #endregion

        #region 释放连接
        /// <summary>
        /// 释放连接描述符
        /// </summary>
        public static void Dispose()
        {
            //强行释放连接
            MySqlConnection oldConn = conn;
            // Clearing the field first means any call from now on builds a fresh connection, even
            // while the old one is still closing on the background thread.
            conn = null;
            Thread disposeThread = new Thread(delegate()
            {
                // The connection is taken at the call, so a newer shared one is never touched here.
                if (oldConn != null)
                {
                    oldConn.Close();
                    oldConn.Dispose();
                }
            });
            disposeThread.Name = GetText(106258);
            // Close and Dispose run off the caller's thread, so Dispose returns at once without
            // waiting for the close to finish.
            disposeThread.Start();

        }

        #endregion

        /// <summary>
        /// 测试数据库连接
        /// </summary>
        /// <returns></returns>
        public static bool ConnectionTest()
        {
            try
            {
                // If Connection yielded null, reading State throws and the catch turns that into
                // false; no Dispose follows, so an opened connection stays shared for later calls.
                return Connection.State == ConnectionState.Open;
            }
            catch
            { }
            return false;
        }

        #region 检查License是否已注册

        /// <summary>
        /// 检查Lic是否已注册
        /// </summary>
        /// <param name="lic"></param>
        /// <returns></returns>

        public static bool CheckDogExisted(string lic)
        {
            try
            {
                // lic is escaped before it is formatted into the SQL text; a null lic stays null,
                // and string.Format writes nothing for it.
                object result = ExecuteScalar(MySQLHelper.Connection, CommandType.Text, string.Format(GetText(104332), mysqlConnectString, EscapeValue(lic)));
                if (result != null)
                {
                    // True only when the scalar's text equals GetText(790); a null result (no row)
                    // or any exception yields false.
                    return result.ToString() == GetText(790);
                }
            }
            catch
            { }
            finally
            {
                // Runs on success and on failure alike, so every license check ends with the
                // shared connection dropped.
                Dispose();
            }
            return false;

        }


        public static bool CheckMCExisted(string mc, string lic)
        {
            try
            {
                object o = ExecuteScalar(Connection, CommandType.Text, string.Format(GetText(104354), MY_PASSWORD, EscapeValue(mc), EscapeValue(lic)));
                if (o != null)
                {
                    // The value must parse as an Int32 and be positive. For example, "0" gives
                    // false and "3" gives true. A non-numeric value throws FormatException, which
                    // the catch turns into false.
                    return Convert.ToInt32(o.ToString()) > 0;
                }
            }
            catch
            { }
            finally
            {
                Dispose();
            }
            return false;

        }

        /// <summary>
        /// Uses the MySql.Data library class MySqlHelper, which differs from this class's name only
        /// in letter case; its EscapeString escapes quote characters so the value cannot end the
        /// SQL string literal.
        /// </summary>
        private static string EscapeValue(string value)
        {
            return value == null ? null : MySqlHelper.EscapeString(value);
        }

        #endregion

        #region 写入用户的信息到数据库

        /// <summary>
        /// 试用版或本地版：productType = 1
        /// 插件版：productType = 2
        /// 插件绑定加密锁：productType = 6
        /// 插件绑定网络锁：productType = 7
        /// 插件不绑定锁（位置版）：productType = 8
        /// </summary>
        /// <param name="productType"></param>
        /// <param name="isDog"></param>
        /// <param name="version"></param>
        /// <param name="licenseType"></param>
        /// <param name="mc"></param>
        /// <param name="os"></param>
        /// <param name="runTime"></param>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static bool WriteUserInfo(int productType, bool isDog, string version, string licenseType, string mc, string os, int runTime, string ip)
        {
            try
            {
                // Calls the stored procedure named by GetText(104388) with seventeen named
                // parameters, the last five set to empty strings. The id from GetUserId is
                // converted to Int64 and encoded with SecurityUtility.Encode, so an id that does
                // not convert throws and the method returns false. isDog chooses between the dog
                // and MC reminder helpers for year, month and day. The timestamp is local
                // DateTime.Now formatted with GetText(103976).
                int ret = ExecuteNonQuery(Connection, CommandType.StoredProcedure, GetText(104388),
                                 new MySqlParameter(GetText(104446), SecurityUtility.Encode(Convert.ToInt64(GetUserId()))),
                                 new MySqlParameter(GetText(104457), licenseType),
                                 new MySqlParameter(GetText(104630), mc),
                                 new MySqlParameter(GetText(104641), version),
                                 new MySqlParameter(GetText(104651), os),
                                 new MySqlParameter(GetText(38335), runTime),
                                 new MySqlParameter(GetText(104673), ip),
                                 new MySqlParameter(GetText(104620), productType),
                                 new MySqlParameter(GetText(104678), DateTime.Now.ToString(GetText(103976))),
                                 new MySqlParameter(GetText(104687), isDog ? Dog_remind_year() : MCRemind_Year()),
                                 new MySqlParameter(GetText(104731), isDog ? DOG_REMIND_Month() : MC_REMIND_Month()),
                                 new MySqlParameter(GetText(104743), isDog ? DOG_REMIND_Day() : MC_REMIND_Day()),
                                 new MySqlParameter(GetText(104754), ""),
                                 new MySqlParameter(GetText(98814), ""),
                                 new MySqlParameter(GetText(98824), ""),
                                 new MySqlParameter(GetText(98888), ""),
                                 new MySqlParameter(GetText(87132), "")
                                 );
                // Success means the driver reported at least one affected row; a count of zero
                // counts as failure.
                return ret > 0;
            }
            catch
            { }
            finally
            {
                Dispose();
            }
            return false;

        }

        public static bool WriteIllegalUserInfo(int productType, string version, string mc, string os, int runTime, string ip)
        {
            try
            {
                // Uses the same procedure and parameter names as WriteUserInfo, but with a fixed
                // "000000" id, "Illegal User" in both the license-type and timestamp slots, and
                // the MC reminder values in every case.
                int ret = ExecuteNonQuery(Connection, CommandType.StoredProcedure, GetText(104388),
                                 new MySqlParameter(GetText(104446), "000000"),
                                 new MySqlParameter(GetText(104457), "Illegal User"),
                                 new MySqlParameter(GetText(104630), mc),
                                 new MySqlParameter(GetText(104641), version),
                                 new MySqlParameter(GetText(104651), os),
                                 new MySqlParameter(GetText(38335), runTime),
                                 new MySqlParameter(GetText(104673), ip),
                                 new MySqlParameter(GetText(104620), productType),
                                 new MySqlParameter(GetText(104678), "Illegal User"),
                                 new MySqlParameter(GetText(104687), MCRemind_Year()),
                                 new MySqlParameter(GetText(104731), MC_REMIND_Month()),
                                 new MySqlParameter(GetText(104743), MC_REMIND_Day()),
                                 new MySqlParameter(GetText(104754), ""),
                                 new MySqlParameter(GetText(98814), ""),
                                 new MySqlParameter(GetText(98824), ""),
                                 new MySqlParameter(GetText(98888), ""),
                                 new MySqlParameter(GetText(87132), "")
                                 );
                return ret > 0;
            }
            catch
            { }
            finally
            {
                Dispose();
            }
            return false;

        }

        #endregion




        #region 数据库操作方法

        /// <summary>
        /// Execute a MySqlCommand that returns the first column of the first record against the provided MySqlConnection 
        /// using the provided parameters.
        /// </summary>
        /// <remarks>
        /// e.g.:  
        ///  Object obj = ExecuteScalar(conn, CommandType.StoredProcedure, "PublishOrders", new MySqlParameter("@prodid", 24));
        /// </remarks>
        /// <param name="connection">a valid MySqlConnection</param>
        /// <param name="cmdType">the CommandType (stored procedure, text, etc.)</param>
        /// <param name="cmdText">the stored procedure name or T-SQL command</param>
        /// <param name="commandParameters">an array of SqlParamters used to execute the command</param>
        /// <returns>An object that should be converted to the expected type using Convert.To{Type}</returns>
        public static object ExecuteScalar(MySqlConnection connection, CommandType cmdType, string cmdText, params MySqlParameter[] commandParameters)
        {
            // The command is never disposed and the connection is left open; the caller owns the
            // connection's lifetime, which in this class ends with Dispose.
            MySqlCommand cmd = new MySqlCommand();

            PrepareCommand(cmd, connection, null, cmdType, cmdText, commandParameters);
            object val = cmd.ExecuteScalar();
            // Detaches the parameter objects from this command after it runs; if execution throws,
            // this line is skipped.
            cmd.Parameters.Clear();
            return val;
        }
        /// <summary>
        ///  Execute a MySqlCommand (that returns no resultset) against the provided MySqlConnection 
        /// using the provided parameters.
        /// </summary>
        /// <remarks>
        /// e.g.:  
        ///  int result = ExecuteNonQuery(conn, CommandType.StoredProcedure, "PublishOrders", new MySqlParameter("@prodid", 24));
        /// </remarks>
        /// <param name="connection">a valid MySqlConnection</param>
        /// <param name="cmdType">the CommandType (stored procedure, text, etc.)</param>
        /// <param name="cmdText">the stored procedure name or T-SQL command</param>
        /// <param name="commandParameters">an array of SqlParamters used to execute the command</param>
        /// <returns>An int representing the number of rows affected by the command</returns>
        public static int ExecuteNonQuery(MySqlConnection connection, CommandType cmdType, string cmdText, params MySqlParameter[] commandParameters)
        {
            // Returns the affected-row count reported by the driver; the write methods above turn
            // that count into their true or false result.
            MySqlCommand cmd = new MySqlCommand();
            MySqlConnection conn = connection;


            PrepareCommand(cmd, conn, null, cmdType, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// Opens the connection if it is not already Open, then binds the connection, command type,
        /// text, an optional transaction and each parameter in order. Every caller here passes null
        /// for trans.
        /// </summary>
        private static void PrepareCommand(MySqlCommand cmd, MySqlConnection conn, MySqlTransaction trans, CommandType cmdType, string cmdText, IEnumerable<MySqlParameter> cmdParms)
        {
            try
            {
                if (conn.State != ConnectionState.Open)
                    conn.Open();

                cmd.Connection = conn;

                cmd.CommandType = cmdType;

                cmd.CommandText = cmdText;

                if (trans != null)
                    cmd.Transaction = trans;

                if (cmdParms != null)
                {
                    foreach (var parm in cmdParms)
                    {
                        cmd.Parameters.Add(parm);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged through WriteLog and not rethrown, so the caller goes on to
                // execute the command in whatever state it reached.
                WriteLog(ex, GetText(106333));
            }
        }



        #endregion

    }
}
