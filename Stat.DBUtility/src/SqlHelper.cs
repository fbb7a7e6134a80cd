/*
 * Wraps ADO.NET access to SQL Server: connection strings come from the application's
 * configuration, and each public execute method reaches the private Execute helper, directly or
 * through another public method. Execute opens a fresh connection per call, attaches the
 * parameters, runs a delegate on the command and disposes the connection. ExecuteReader buffers
 * the first result set into a DataTable, so callers get a reader that holds no open connection.
 * The Get helpers read one column of the current row and map DBNull to 0, the empty string or
 * DateTime.MinValue.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;

namespace Stat.DBUtility
{
    /// <summary>
    /// SQL Server 数据访问帮助类
    /// </summary>
    public static class SqlHelper
    {
        /// <summary>
        /// 主库连接字符串（配置节 ConnectionStringMaster）
        /// </summary>
        public static string ConnectionStringMaster
        {
            // The configuration entry must exist, because the indexer returns null for an unknown
            // name and reading ConnectionString from it then throws NullReferenceException.
            get { return ConfigurationManager.ConnectionStrings["ConnectionStringMaster"].ConnectionString; }
        }

        /// <summary>
        /// 当前采集库连接字符串（配置节 ConnectionStringGather）
        /// </summary>
        public static string ConnectionStringCurrentGather
        {
            get { return ConfigurationManager.ConnectionStrings["ConnectionStringGather"].ConnectionString; }
        }

        /// <summary>
        /// 采集服务器的连接字符串：配置节 ConnectionStringGather+编号，没有时为当前采集库
        /// </summary>
        /// <param name="gatherId">采集服务器编号（Stat_GatherServer.ID）</param>
        public static string ConnectionStringGather(int gatherId)
        {
            // For gatherId 3 this looks up "ConnectionStringGather3"; if that entry is absent, the
            // current gather database is used instead.
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["ConnectionStringGather" + gatherId];
            return settings != null ? settings.ConnectionString : ConnectionStringCurrentGather;
        }

        /// <summary>
        /// 打开连接、准备命令并执行，执行后关闭连接
        /// </summary>
        private static T Execute<T>(string connectionString, CommandType cmdType, string cmdText, SqlParameter[] cmdParms, Func<SqlCommand, T> run)
        {
            using (SqlConnection conn = new SqlConnection(connectionString))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(cmdText, conn);
                cmd.CommandType = cmdType;
                if (cmdParms != null)
                {
                    foreach (SqlParameter parm in cmdParms)
                    {
                        // Null entries are skipped, so callers may pass arrays with optional slots
                        // left null.
                        if (parm != null)
                        {
                            cmd.Parameters.Add(parm);
                        }
                    }
                }
                // The delegate runs while the connection is open, so its result must be fully read
                // before the using block disposes the connection.
                T val = run(cmd);
                // 参数可再用于别的命令
                cmd.Parameters.Clear();
                return val;
            }
        }

        /// <summary>
        /// 执行命令，返回受影响的行数
        /// </summary>
        public static int ExecuteNonQuery(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            return Execute(connectionString, cmdType, cmdText, commandParameters, cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>
        /// 执行查询，返回第一个结果集的读取器（结果已读入内存、连接已关闭，调用方不必关闭读取器）
        /// </summary>
        public static IDataReader ExecuteReader(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            // Because the rows are already buffered, only the first result set is available and
            // the returned reader needs no connection.
            return ExecuteDataTable(connectionString, cmdType, cmdText, commandParameters).CreateDataReader();
        }

        /// <summary>
        /// 执行查询，返回第一个结果集
        /// </summary>
        public static DataTable ExecuteDataTable(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            return Execute(connectionString, cmdType, cmdText, commandParameters, cmd =>
            {
                DataTable table = new DataTable();
                // The connection is already open, so the adapter leaves it open and the using
                // block in Execute still closes it.
                new SqlDataAdapter(cmd).Fill(table);
                return table;
            });
        }

        /// <summary>
        /// 执行查询，返回第一行第一列
        /// </summary>
        public static object ExecuteScalar(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            // The result is null when the query returns no rows, and DBNull.Value when the first
            // cell holds a database null.
            return Execute(connectionString, cmdType, cmdText, commandParameters, cmd => cmd.ExecuteScalar());
        }

        /// <summary>
        /// 执行命令，返回第一个参数（输出参数）的值
        /// </summary>
        public static object ExecuteReturnParmeter(string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            // The output parameter must therefore be at position 0 of the array.
            return ExecuteReturnParmeter(0, connectionString, cmdType, cmdText, commandParameters);
        }

        /// <summary>
        /// 执行命令，返回指定位置参数（输出参数）的值
        /// </summary>
        /// <param name="index">输出参数在参数数组中的位置</param>
        public static object ExecuteReturnParmeter(int index, string connectionString, CommandType cmdType, string cmdText, params SqlParameter[] commandParameters)
        {
            ExecuteNonQuery(connectionString, cmdType, cmdText, commandParameters);
            // The database writes the value into the same SqlParameter object, so it is still
            // readable here after the command's collection was cleared; the parameter must have an
            // output or return direction, and an index outside the array throws.
            return commandParameters[index].Value;
        }

        /// <summary>
        /// 读取整数列，空值为 0
        /// </summary>
        public static int GetInt(IDataReader rdr, string column)
        {
            object value = rdr[column];
            // Non-numeric values, or values outside the int range such as a bigint of 3000000000,
            // make Convert.ToInt32 throw.
            return value == DBNull.Value ? 0 : Convert.ToInt32(value);
        }

        /// <summary>
        /// 读取字符串列，空值为空串
        /// </summary>
        public static string GetString(IDataReader rdr, string column)
        {
            object value = rdr[column];
            return value == DBNull.Value ? string.Empty : Convert.ToString(value);
        }

        /// <summary>
        /// 读取时间列（库中存的时间），空值为 DateTime.MinValue
        /// </summary>
        public static DateTime GetUtcDateTime(IDataReader rdr, string column)
        {
            object value = rdr[column];
            // The stored value is returned as read, with no time zone conversion applied here.
            return value == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(value);
        }
    }
}
