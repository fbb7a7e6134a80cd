/*
 * Opens a SQL Server connection by its name in the connectionStrings configuration section and
 * returns it open. The caller owns the connection and must dispose it. Null means either the name
 * is absent or opening failed with a SqlException.
 */
using System.Configuration;
using System.Data.SqlClient;

namespace DataAccess
{
    /// <summary>
    /// 按连接字符串的配置名打开数据库连接
    /// </summary>
    internal static class SqlHelper2
    {
        /// <summary>
        /// 打开配置名为 name 的连接；没有这个配置或打不开时返回 null
        /// </summary>
        /// <param name="name">connectionStrings 中的名称</param>
        public static SqlConnection OpenConnection(string name)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings[name];
            if (settings == null)
            {
                return null;
            }
            SqlConnection conn = new SqlConnection(settings.ConnectionString);
            try
            {
                conn.Open();
            }
            catch (SqlException)
            {
                // Only SqlException is caught, and the connection is disposed before null is
                // returned. Any other exception from Open propagates.
                conn.Dispose();
                return null;
            }
            return conn;
        }
    }
}
