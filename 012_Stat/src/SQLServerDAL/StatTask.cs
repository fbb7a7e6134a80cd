/*
 * Writes computed visit statistics into the master database and finds the sites that had visits in
 * the current gather database. GetTaskWebidList lists site ids with visits in a time range from
 * that day's View table. SaveData_Item and SaveData_Engine go through SaveItems, which deletes the
 * site's rows for the day and then inserts one row per item. SaveData_Day and SaveData_Hour
 * replace a single row built from the first list element. GetDayParmeters supplies the shared site
 * and date parameters, and GetCountParmeters supplies the count columns. Task and GetTotali run a
 * named procedure.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Stat.DBUtility;
using Stat.IDAL;

namespace Stat.SQLServerDAL
{
    /// <summary>
    /// 时时统计
    /// </summary>
    internal class StatTask: IStatTask
    {

        #region 查询TOP 10Url
        /// <summary>
        /// 查询TOP 10Url
        /// </summary>
        public bool IsViewTop(int webid)
        {
            SqlParameter paraWebid = new SqlParameter("@Webid", System.Data.SqlDbType.Int);
            paraWebid.Value = webid;
            // The result is true only when the helper returns a positive count for the procedure
            // call.
            int i = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, System.Data.CommandType.StoredProcedure, "Stat_isViewTop", paraWebid);
            if (i > 0)
                return true;
            else return false;
        }
        #endregion

        #region 统计任务
        /// <summary>
        /// 获取时间段内有访问的网站ID（当前采集库当日访问表，列 WebId）
        /// </summary>
        public DataTable GetTaskWebidList(DateTime st, DateTime et)
        {
            // Month and day are not zero-padded, so st in month 3, day 7 of year Y reads table
            // View_Y_3_7. Only st's day is used, so visits after midnight in a range that crosses
            // days are not read.
            string tableName = "View_" + st.Year + "_" + st.Month + "_" + st.Day;
            SqlParameter[] parms = { new SqlParameter("@t1", SqlDbType.DateTime), new SqlParameter("@t2", SqlDbType.DateTime) };
            parms[0].Value = st;
            parms[1].Value = et;
            // The range is half-open, t1 inclusive and t2 exclusive. Each WebId appears once, in
            // ascending order.
            return SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringCurrentGather, CommandType.Text,
                "SELECT DISTINCT WebId FROM [" + tableName + "] WHERE ViewTime >= @t1 AND ViewTime < @t2 ORDER BY WebId", parms);
        }

        /// <summary>
        /// 保存单项统计结果：先删除该网站当日的记录，再逐项插入年表（表名_年）
        /// </summary>
        /// <param name="list">统计结果</param>
        /// <param name="tableName">表名，如 Stat_ViewBrowser</param>
        /// <param name="cellName">项目列名，如 BranId</param>
        /// <param name="type">类型：0为int（ID），1为string（Name）</param>
        public bool SaveData_Item(List<Model.StatItem> list, string tableName, string cellName, int type, int webid, int year, int month, int day)
        {
            // Writes to the year table, such as [Stat_ViewBrowser_Y], with cellName as the one
            // item column. When type is 0, item.ID is sent; otherwise Name is sent, with null
            // turned into an empty string. The date is midnight of year/month/day, and an invalid
            // combination throws.
            return SaveItems("[" + tableName + "_" + year + "]", "[" + cellName + "]", "@Item", webid, new DateTime(year, month, day), list,
                item => new SqlParameter[] { new SqlParameter("@Item", type == 0 ? (object)item.ID : (object)(item.Name ?? "")) });
        }

        /// <summary>
        /// 保存搜索引擎关键字统计结果（Stat_ViewEngine，与 Stat_ViewEngineLoadAllByWebid 读的表相同）
        /// </summary>
        public bool SaveData_Engine(IList<Model.StatItem> list, Model.StatInfo model)
        {
            // Unlike SaveData_Item, the table has no year suffix and there are two item columns.
            // vDate is model.StartTime with its time of day, not midnight.
            return SaveItems("[Stat_ViewEngine]", "Soid,soKeyWord", "@Soid,@soKeyWord", model.WebID, model.StartTime, list,
                item => new SqlParameter[] { new SqlParameter("@Soid", item.EngineID), new SqlParameter("@soKeyWord", item.EngineKeyword ?? "") });
        }

        /// <summary>
        /// 先删除网站当日的记录，再逐项插入（webid、项目列、pv、ip、uv、年、月、日、vDate）；全部插入成功返回 true
        /// </summary>
        private static bool SaveItems(string table, string itemColumns, string itemValues, int webid, DateTime vDate, IList<Model.StatItem> list, Func<Model.StatItem, SqlParameter[]> itemParms)
        {
            // An empty or null list returns true before the delete, so rows already stored for
            // that day stay in place.
            if (list == null || list.Count == 0)
            {
                return true;
            }
            // Deleting first means running the same day again replaces its rows instead of adding
            // duplicates. The delete and the inserts are separate helper calls.
            DeleteDay(table, webid, vDate.Year, vDate.Month, vDate.Day);
            bool result = true;
            foreach (Model.StatItem item in list)
            {
                // The item's own parameters come first, then the counts and @vDate.
                // GetDayParmeters then puts @Webid, @vYear, @vMonth and @vDay in front. The names
                // match the INSERT text, so order does not affect binding.
                List<SqlParameter> parms = new List<SqlParameter>(itemParms(item));
                parms.Add(new SqlParameter("@pvCount", item.PvCount));
                parms.Add(new SqlParameter("@ipCount", item.IpCount));
                parms.Add(new SqlParameter("@uvCount", item.UvCount));
                parms.Add(new SqlParameter("@vDate", vDate));
                int i = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.Text,
                    "INSERT INTO " + table + " (webid," + itemColumns + ",pvCount,ipCount,uvCount,vYear,vMonth,vDay,vDate) VALUES (@Webid," + itemValues + ",@pvCount,@ipCount,@uvCount,@vYear,@vMonth,@vDay,@vDate)",
                    GetDayParmeters(webid, vDate.Year, vDate.Month, vDate.Day, parms.ToArray()));
                // A failed insert sets the result to false, but the loop still tries the remaining
                // items.
                if (i <= 0)
                    result = false;
            }
            return result;
        }

        /// <summary>
        /// 保存日统计（Stat_ViewDay_年），一个网站一天一行
        /// </summary>
        public bool SaveData_Day(List<Model.StatItem> list, Model.StatInfo model)
        {
            if (list == null || list.Count == 0)
            {
                return true;
            }
            // Only list[0] is stored; any further elements are ignored.
            int year = model.StartTime.Year, month = model.StartTime.Month, day = model.StartTime.Day;
            string table = "[Stat_ViewDay_" + year + "]";
            DeleteDay(table, model.WebID, year, month, day);
            SqlParameter[] parms = GetDayParmeters(model.WebID, year, month, day, GetCountParmeters(list[0]));
            // Appends @vDate, giving 4 date parameters, 6 counts and vDate, which makes 11
            // parameters for the 11 columns in the INSERT.
            Array.Resize(ref parms, parms.Length + 1);
            parms[parms.Length - 1] = new SqlParameter("@vDate", new DateTime(year, month, day));
            return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.Text,
                "INSERT INTO " + table + " (webid,pvCount,ipCount,cusCount,newCount,timCount,otimCount,vYear,vMonth,vDay,vDate) VALUES (@Webid,@pvCount,@ipCount,@cusCount,@newCount,@timCount,@otimCount,@vYear,@vMonth,@vDay,@vDate)", parms) > 0;
        }

        /// <summary>
        /// 保存时统计（Stat_ViewHour_年），一个网站一小时一行
        /// </summary>
        public bool SaveData_Hour(List<Model.StatItem> list, Model.StatInfo model)
        {
            if (list == null || list.Count == 0)
            {
                return true;
            }
            int year = model.StartTime.Year, month = model.StartTime.Month, day = model.StartTime.Day;
            string table = "[Stat_ViewHour_" + year + "]";
            // The hour is included in this delete because DeleteDay would remove every hour of the
            // day.
            SqlParameter[] parms = GetDayParmeters(model.WebID, year, month, day, new SqlParameter("@vHour", model.StartTime.Hour));
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.Text,
                "DELETE FROM " + table + " WHERE webid=@Webid AND vYear=@vYear AND vMonth=@vMonth AND vDay=@vDay AND vHour=@vHour", parms);
            // Builds a new array with the counts and places @vHour last, giving 4 + 6 + 1 = 11
            // parameters for the 11 columns.
            parms = GetDayParmeters(model.WebID, year, month, day, GetCountParmeters(list[0]));
            Array.Resize(ref parms, parms.Length + 1);
            parms[parms.Length - 1] = new SqlParameter("@vHour", model.StartTime.Hour);
            return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.Text,
                "INSERT INTO " + table + " (webid,pvCount,ipCount,cusCount,newCount,timCount,otimCount,vYear,vMonth,vDay,vHour) VALUES (@Webid,@pvCount,@ipCount,@cusCount,@newCount,@timCount,@otimCount,@vYear,@vMonth,@vDay,@vHour)", parms) > 0;
        }

        /// <summary>
        /// 执行统计存储过程（主库），出错返回 false
        /// </summary>
        public bool Task(string proName)
        {
            // Only SqlException becomes false; any other exception reaches the caller.
            try
            {
                SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, proName);
                return true;
            }
            catch (SqlException)
            {
                return false;
            }
        }

        /// <summary>
        /// 执行统计存储过程（主库），返回第一行第一列的合计
        /// </summary>
        public int GetTotali(string proName)
        {
            // A null or DBNull scalar, such as a SUM over no rows, gives 0. A value that cannot
            // convert to Int32 throws.
            object value = SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, proName);
            if (value == null || value == DBNull.Value)
                return 0;
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// 删除网站某日的统计记录
        /// </summary>
        private static void DeleteDay(string table, int webid, int year, int month, int day)
        {
            // Removes every row of the site for that year, month and day, which in an hourly table
            // means all its hours.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.Text,
                "DELETE FROM " + table + " WHERE webid=@Webid AND vYear=@vYear AND vMonth=@vMonth AND vDay=@vDay",
                GetDayParmeters(webid, year, month, day));
        }

        /// <summary>
        /// 网站、年、月、日参数，后接其它参数
        /// </summary>
        private static SqlParameter[] GetDayParmeters(int webid, int year, int month, int day, params SqlParameter[] others)
        {
            // The four site and date parameters always come first, and the params array is
            // appended after them. With no extra arguments the result has exactly four entries.
            List<SqlParameter> parms = new List<SqlParameter>
            {
                new SqlParameter("@Webid", webid), new SqlParameter("@vYear", year), new SqlParameter("@vMonth", month), new SqlParameter("@vDay", day)
            };
            parms.AddRange(others);
            return parms.ToArray();
        }

        /// <summary>
        /// 日、时统计的数量参数（uv 存入 cusCount，新访客存入 newCount）
        /// </summary>
        private static SqlParameter[] GetCountParmeters(Model.StatItem item)
        {
            // These six names must match the count columns in both the SaveData_Day and
            // SaveData_Hour inserts.
            return new SqlParameter[]
            {
                new SqlParameter("@pvCount", item.PvCount), new SqlParameter("@ipCount", item.IpCount), new SqlParameter("@cusCount", item.UvCount),
                new SqlParameter("@newCount", item.NuvCount), new SqlParameter("@timCount", item.TimCount), new SqlParameter("@otimCount", item.OtimCount)
            };
        }
        #endregion
    }
}
