/*
 * The service's settings, read from the appSettings of its config file on each use, and the quick
 * database check: a TCP connect to the server of each connection string (TaskConfig).
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using Stat.DBUtility;
using Stat.Task.DAL;

namespace Stat.Task.BLL
{
    public static class TaskSetting
    {
        /// <summary>
        /// 日作业最多线程数（小时作业同用）
        /// </summary>
        public static int DayMaxThread
        {
            get { return Convert.ToInt32(ConfigurationManager.AppSettings["DayMaxThread"]); }
        }

        /// <summary>
        /// 保留访问记录的天数（负数，如 -7）
        /// </summary>
        public static int DaysAfter
        {
            get { return Convert.ToInt32(ConfigurationManager.AppSettings["DaysAfter"]); }
        }

        /// <summary>
        /// 是否记录线程日志
        /// </summary>
        public static bool IsSaveThreadLog
        {
            get { return Convert.ToBoolean(ConfigurationManager.AppSettings["IsSaveThreadLog"]); }
        }

        /// <summary>
        /// 快速检查主库和采集库能否连接，并设置 TaskConfig.IsDataBaseReady
        /// </summary>
        public static bool UpdateDataBaseStatusExpress()
        {
            string[] master = GetServer(SqlHelper.ConnectionStringMaster);
            string[] gather = GetServer(SqlHelper.ConnectionStringCurrentGather);
            return TaskConfig.UpdateDataBaseStatus(master[0], Convert.ToInt32(master[1]), gather[0], Convert.ToInt32(gather[1]));
        }

        /// <summary>
        /// 连接串中的服务器和端口（Data Source=主机,端口；无端口时为1433）
        /// </summary>
        private static string[] GetServer(string conn)
        {
            string[] server = new SqlConnectionStringBuilder(conn).DataSource.Split(',');
            return new string[] { server[0], server.Length > 1 ? server[1] : "1433" };
        }
    }
}
