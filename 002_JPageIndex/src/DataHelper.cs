/*
 * Runs ADO.NET queries into DataTables for the paging classes. One path executes a prepared
 * stored-procedure command and reads a total count from an optional second result set. The other
 * paths fill a table from a SQL string over a SQL Server or OLE DB connection. Each method closes
 * the connection it used before returning, whether it succeeded or failed.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace JPageIndex
{
    /// <summary>
    /// Stateless static helpers; the connection each method receives is closed when the call ends,
    /// so callers get back detached tables.
    /// </summary>
    internal class DataHelper
    {
        /// <summary>
        /// 执行存储过程返回DataTable对象
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns></returns>
        public static System.Data.DataTable ExecutePro_DataTable(SqlCommand cmd, ref int RedCount)
        {
            // Any failure while filling is swallowed and reported as a null return, so callers
            // must test for null rather than catch.
            try
            {
                SqlDataAdapter sda = new SqlDataAdapter();
                sda.SelectCommand = cmd;
                DataSet ds = new DataSet();

                // Fill loads every result set the procedure returns. Tables[0] holds the page rows
                // and Tables[1], if present, holds the count.
                sda.Fill(ds);

                // With a single result set, RedCount keeps whatever value the caller passed in.
                if (ds.Tables.Count > 1)
                {
                    RedCount = Convert.ToInt32(ds.Tables[1].Rows[0][0]);
                }
                return ds.Tables[0];
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                // Runs on success and on the null-returning failure path alike, closing the
                // command's connection and disposing the command.
                CloseConnection(cmd);
            }
        }

        /// <summary>
        /// 执行SQL返回DataTable对象
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public static System.Data.DataTable GetDataTable(string sql, SqlConnection conn)
        {
            try
            {
                SqlDataAdapter dap = new SqlDataAdapter(sql, conn);
                System.Data.DataTable dt = new System.Data.DataTable();
                dap.Fill(dt);
                return dt;
            }
            catch (Exception exp)
            {
                // Rethrows as a plain Exception carrying only the message, so the original
                // exception type is not visible to callers.
                throw new Exception(exp.Message);
            }
            finally
            {
                // Fill opens a closed connection by itself, so a later call can reuse this
                // connection even though it is closed here.
                conn.Close();
            }
        }

        /// <summary>
        /// 执行SQL返回DataTable对象
        /// </summary>
        /// <param name="sql"></param>
        /// <param name="conn"></param>
        /// <returns></returns>
        public static System.Data.DataTable GetDataTable(string sql, OleDbConnection conn)
        {
            try
            {
                OleDbDataAdapter dap = new OleDbDataAdapter(sql, conn);
                System.Data.DataTable dt = new System.Data.DataTable();
                dap.Fill(dt);
                return dt;
            }
            catch (Exception exp)
            {
                throw new Exception(exp.Message);
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Ignores a null command; otherwise the command must have a connection set.
        /// </summary>
        private static void CloseConnection(SqlCommand cmd)
        {
            if (cmd != null)
            {
                cmd.Connection.Close();
                cmd.Dispose();
            }
        }
    }
}
