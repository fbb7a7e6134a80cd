/*
 * Drops one day's visit table from the current gather database, logs the outcome and reports
 * failure as false.
 */
using System;
using System.Data;
using Stat.DBUtility;

namespace Stat.Task.BLL
{
    /// <summary>
    /// 采集库的维护
    /// </summary>
    public class DataBaseBLL
    {
        /// <summary>
        /// 删除采集库中某一天的访问记录表 View_年_月_日，出错时记日志并返回false
        /// </summary>
        public bool DataDelete(DateTime day)
        {
            // Built without zero padding, as in CreateTable, so month 3 day 5 gives
            // View_<year>_3_5.
            string table = "View_" + day.Year + "_" + day.Month + "_" + day.Day;
            try
            {
                SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCurrentGather, CommandType.Text, "DROP TABLE IF EXISTS [" + table + "]");
            }
            catch (Exception ex)
            {
                Log.Instance.SaveLog("删除访问记录表 " + table + " 出错：" + ex.Message);
                // Only an exception gives false; with IF EXISTS a missing table is not an error.
                return false;
            }
            Log.Instance.SaveLog("删除访问记录表 " + table);
            return true;
        }
    }
}
