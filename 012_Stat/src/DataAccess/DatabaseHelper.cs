/*
 * Provides static helpers that run SqlCommand objects against one SQL Server database, with the
 * connection string read from configuration. Every helper takes its connection from
 * OpenConnection, which builds a new SqlConnection from GetConnectionString each time it is read.
 * Each helper turns failures into a sentinel result (false, null, "" or -1) rather than throwing.
 * All of them except TryExecuteByRef close the connection before returning, either through
 * CloseCommand or directly.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Configuration;
using System.Web;
using Stat.Model;

namespace DataAccess {
	/// <summary>
	/// 此类用于访问数据库
	/// </summary>
	internal class DatabaseHelper {
        /// <summary>
        /// Inside a web request, the configured string with its suffix is built once and stored in
        /// the HTTP cache; later requests reuse the cached copy instead of rereading configuration.
        /// </summary>
        internal static string GetConnectionString() {
            string connectionString = "";
            if (HttpContext.Current != null) {
                if (HttpContext.Current.Cache.Get(StringResolver.Lookup.al ("VwBlAGIAQwBvAG4AZgBpAGcA"))== null) {
                    connectionString = ConfigurationManager.ConnectionStrings[StringResolver.Lookup.al ("cwBxAGwAcwBtAGEAcwB0AGUAcgA=")].ConnectionString;
                    connectionString = AppendConnectionSuffix(connectionString);
                    HttpContext.Current.Cache.Insert(StringResolver.Lookup.al ("VwBlAGIAQwBvAG4AZgBpAGcA"), connectionString);
                }
                else {
                    connectionString = HttpContext.Current.Cache.Get(StringResolver.Lookup.al ("VwBlAGIAQwBvAG4AZgBpAGcA")).ToString();
                }
                return connectionString;
            }
            else {
                // With no HttpContext, the string is rebuilt from configuration on every call and
                // nothing is cached.
                connectionString = ConfigurationManager.ConnectionStrings[StringResolver.Lookup.al ("cwBxAGwAcwBtAGEAcwB0AGUAcgA=")].ConnectionString;
                return connectionString = AppendConnectionSuffix(connectionString);
            }
        }
        /// <summary>
        /// Appends a fixed string only when the connection string contains the looked-up substring;
        /// any other string is returned unchanged.
        /// </summary>
        private static string AppendConnectionSuffix(string connectionString) {
            if (connectionString.IndexOf(StringResolver.Lookup.al ("UAB3AGQAPQA="))>-1) {
                connectionString += StringResolver.Lookup.al ("MQAyADAANAAxADYANQA0ADEA");
                return connectionString;
            }
            return connectionString;
        }
        /// <summary>
        /// Each read opens a brand-new connection that the caller then owns and must close,
        /// normally through CloseCommand.
        /// </summary>
        internal static SqlConnection OpenConnection {
            get {
                try {
                    SqlConnection conn = new SqlConnection(DatabaseHelper .GetConnectionString());
                    if (conn == null) conn.Open();
                    else {
                        // A freshly constructed SqlConnection is Closed, so this branch is the one
                        // that opens it.
                        if (conn.State == ConnectionState.Closed)
                            conn.Open();
                        else {
                            if (conn.State == ConnectionState.Open)
                                return conn;
                            if (conn.State == ConnectionState.Broken) {
                                conn.Close();
                                conn.Open();
                            }
                        }
                    }
                    return conn;
                }
                catch (Exception ex) {
                    // On failure the exception message is written to the current response, and the
                    // response is then ended.
                    HttpContext.Current.Response.Write(ex.Message);
                    HttpContext.Current.Response.End();
                    return null;
                }
            }
        }

        /// <summary>
        /// Does nothing when the command or its connection is null, so it can run in finally blocks
        /// after a failed open.
        /// </summary>
        public static void CloseCommand(SqlCommand cmd) {
            if (cmd == null || cmd.Connection == null) return;
            cmd.Connection.Close();
            cmd.Dispose();
        }

        /// <summary>
        /// 执行单条SQL语句
        /// </summary>
        public static bool TryExecute(SqlCommand cmd) {
            // Any exception is swallowed and reported as false; the finally block closes the
            // connection whichever way the method ends.
            try {
                cmd.Connection = OpenConnection;
                cmd.ExecuteNonQuery();
                return true; //成功返回
            }
            catch (Exception) {
                return false; //失败返回
            }
            finally {
                CloseCommand(cmd);
            }
        }

        /// <summary>
        /// Unlike TryExecute, the connection is left open after return, so the caller must call
        /// CloseCommand itself.
        /// </summary>
        public static bool TryExecuteByRef(ref SqlCommand cmd) {
            try {
                cmd.Connection = OpenConnection;
                cmd.ExecuteNonQuery();
                return true; //成功返回
            }
            catch (Exception) {
                return false; //失败返回
            }
            finally { }
        }

        /// <summary>
        /// /传入SQL语句语句，返回DataTable
        /// </summary>
        public static DataTable GetDataTable(SqlCommand cmd) {
            try {
                cmd.Connection = OpenConnection;
                SqlDataAdapter da = new SqlDataAdapter();
                da.SelectCommand = cmd;
                DataSet ds = new DataSet();
                da.Fill(ds);
                // Returns the first result set only; a command that yields no result set makes
                // Tables[0] throw, so the caller gets null.
                return ds.Tables[0];
            }
            catch {
                return null;
            }
            finally {
                CloseCommand(cmd);
            }
        }

		/// <summary>
		/// 执行存储过程，成功返回该存储过程第一个参数值，否则返回空串
		/// </summary>
		/// <param name="cmd">要执行存储过程的SqlCommand</param>
		/// <returns>成功返回存储过程第一个参数值，否则返回空串</returns>
		public static string ExecuteForStringOutput(SqlCommand cmd) {
			try {
				cmd.Connection = OpenConnection;
				//调用存储过程
				cmd.ExecuteNonQuery();
				// Parameters[0] must be the parameter that carries the wanted value; a DBNull
				// value becomes "", and a null Value throws and also returns "".
				return (cmd.Parameters[0].Value).ToString();
			}
			catch {
				return "";
			}
			  finally {
				 CloseCommand(cmd);
			}
		}

        /// <summary>
        /// 执行存储过程，成功返回该存储过程第一个参数值，否则返回-1
        /// </summary>
        /// <param name="cmd">要执行存储过程的SqlCommand</param>
        /// <returns>成功返回存储过程第一个参数值，否则返回-1</returns>
        public static int ExecuteForIntOutput(SqlCommand cmd) {
            try {
                cmd.Connection = OpenConnection;
                //调用存储过程
                cmd.ExecuteNonQuery();
                // For example, an output of 42 returns 42, while DBNull becomes "" and makes
                // Convert.ToInt32 throw, so the caller gets -1, the same as a genuine -1 output.
                return Convert.ToInt32((cmd.Parameters[0].Value).ToString());
            }
            catch {
                return -1;
            }
            finally {
                CloseCommand(cmd);
            }
        }

		/// <summary>
		/// 传入SQL语句语句返回第一行第一项，无返回时为空串，出错时为NULL
		/// </summary>
		/// <param name="cmd">要执行的SqlCommand</param>
		/// <returns>执行SQL语句的结果</returns>
		public static string ExecuteScalarString(SqlCommand cmd) {
			try {				
				cmd.Connection = OpenConnection;
				// Convert.ToString turns a null (no rows) or DBNull result into "", so "" means an
				// empty result and null means an error.
				return Convert.ToString(cmd.ExecuteScalar());
			}
			catch{
				return null;
			}
			finally {
				CloseCommand(cmd);
			}
		}

        /// <summary>
        /// 执行指定的SQL语句
        /// </summary>
        /// <param name="strsql">Sql语句</param>
        public static Boolean TryExecuteQuery(string strsql) {
            // The raw text is run as given; on success the connection is closed directly, and on
            // failure it is closed through CloseCommand.
            SqlCommand cmd = new SqlCommand();
            try {
                cmd.Connection = OpenConnection;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = strsql;
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                return true;
            }
            catch {
                CloseCommand(cmd);
                return false;
            }
        }
	}
}
