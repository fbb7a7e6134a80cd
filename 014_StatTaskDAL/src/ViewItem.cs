/*
 * Reads one site's raw visit rows from the day table View_<year>_<month>_<day> on the current
 * gather database, through the gather procedures, limited to the time window StartTime..EndTime.
 * The model is only read: its TableName and Cells stay the item's own (SaveItemData writes with
 * them), while the field list to read is passed apart.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Stat.Model;
using Stat.DBUtility;

namespace Stat.Task.DAL
{
    /// <summary>
    /// 读取采集库中某站某时段的访问记录
    /// </summary>
    public class ViewItem
    {
        /// <summary>
        /// 读取访问记录（按整数项目统计）
        /// </summary>
        public DataTable GetInt(StatInfo model, string cells)
        {
            return Get("Stat_ViewClickLoadByWebid", model.WebID, cells, model.StartTime, model.EndTime);
        }

        /// <summary>
        /// 读取栏目访问记录
        /// </summary>
        public DataTable GetColumnInt(StatInfo model, string cells)
        {
            return Get("Stat_ViewClickLoadColumnByWebid", model.WebID, cells, model.StartTime, model.EndTime);
        }

        /// <summary>
        /// 读取内容访问记录
        /// </summary>
        public DataTable GetContentInt(StatInfo model, string cells)
        {
            return Get("Stat_ViewClickLoadContentByWebid", model.WebID, cells, model.StartTime, model.EndTime);
        }

        /// <summary>
        /// 读取访问记录，proName 为空时用通用的读取过程
        /// </summary>
        public DataTable GetString(int webid, string cells, DateTime t1, DateTime t2, string proName)
        {
            return Get(string.IsNullOrEmpty(proName) ? "Stat_ViewClickLoadByWebid" : proName, webid, cells, t1, t2);
        }

        private static DataTable Get(string proName, int webid, string cells, DateTime t1, DateTime t2)
        {
            SqlParameter[] parms = {
                new SqlParameter("@Webid", SqlDbType.Int),
                new SqlParameter("@Cells", SqlDbType.NVarChar),
                new SqlParameter("@TableName", SqlDbType.NVarChar),
                new SqlParameter("@t1", SqlDbType.DateTime),
                new SqlParameter("@t2", SqlDbType.DateTime)
            };
            parms[0].Value = webid;
            parms[1].Value = cells;
            parms[2].Value = "View_" + t1.Year + "_" + t1.Month + "_" + t1.Day;
            parms[3].Value = t1;
            parms[4].Value = t2;
            return SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringCurrentGather, CommandType.StoredProcedure, proName, parms);
        }
    }
}
