/*
 * Reads visit statistics for one site from the master database and reports the first and last
 * dates that hold data. Both GetViewItemData overloads build the same five parameters through
 * SetParmeters and run Stat_ViewItemDataLoadAllByWebid. The StatInfo overload only takes those
 * values from the model. GetViewLastVdate asks one statistics table for its latest vDate.
 * GetViewFistVdate scans the current gather database for tables named View_year_month_day and
 * keeps the earliest day. Both date methods return an empty string when nothing is found, and
 * otherwise a short date string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Stat.IDAL;
using Stat.DBUtility;

namespace Stat.SQLServerDAL
{
    public class Common: ICommon
    {
        private const string PARM_WEBID = "@Webid";
        private const string PARM_CELLS = "@Cells";
        private const string PARM_T1 = "@t1";
        private const string PARM_T2 = "@t2";
        /// <summary>
        /// The table name goes to the procedure as a value here, whereas GetViewLastVdate has to
        /// splice it into the SQL text.
        /// </summary>
        private const string PARM_TABLENAME = "@TableName";

        #region 读取指定日期范围内访问
        /// <summary>
        /// 读取指定日期范围内访问
        /// </summary>
        /// <param name="webid"></param>
        /// <param name="tableName"></param>
        /// <param name="Cells">列名</param>
        /// <param name="t1"></param>
        /// <param name="t2"></param>
        /// <returns></returns>
        internal static DataTable GetViewItemData(int webid, string tableName,string Cells, DateTime t1, DateTime t2)
        {
            // Success and failure are left to SqlHelper; this method adds no checks on webid,
            // Cells or the date range.
            SqlParameter[] para = SetParmeters(webid, tableName, Cells, t1, t2);
            return SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure,
                "Stat_ViewItemDataLoadAllByWebid", para);
        }

        internal static DataTable GetViewItemData(Stat.Model.StatInfo model)
        {
            // Takes WebID, TableName, Cells, StartTime and EndTime from the model in that order,
            // so it behaves the same as the explicit overload.
            SqlParameter[] para = SetParmeters(model.WebID, model.TableName, model.Cells, model.StartTime, model.EndTime);
            return SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure,
                "Stat_ViewItemDataLoadAllByWebid", para);
        }

        /// <summary>
        /// 设置读点击数据存储过程参数
        /// </summary>
        /// <param name="webid"></param>
        /// <param name="tableName"></param>
        /// <param name="Cells">访问的项目，如：KeyA,KeyB,KeyC</param>
        /// <param name="t1"></param>
        /// <param name="t2"></param>
        /// <returns></returns>
        private static SqlParameter[] SetParmeters(int webid, string tableName, string Cells, DateTime t1, DateTime t2)
        {
            // The Value assignments below go by position, so any change to this order must also be
            // made in the indexes that follow. The NVarChar parameters have no size, so the length
            // comes from the value.
            SqlParameter[] param = new[]{
                    new SqlParameter(PARM_WEBID,SqlDbType.Int),
                    new SqlParameter(PARM_CELLS,SqlDbType.NVarChar),
                    new SqlParameter(PARM_TABLENAME,SqlDbType.NVarChar),
                    new SqlParameter(PARM_T1,SqlDbType.DateTime),
                    new SqlParameter(PARM_T2,SqlDbType.DateTime)
            };
            param[0].Value = webid;
            param[1].Value = Cells;
            param[2].Value = tableName;
            param[3].Value = t1;
            param[4].Value = t2;

            return param;
        }
        #endregion

        #region 统计日期
        /// <summary>
        /// 获取统计表最后统计的日期（vDate 最大值），没有记录时为空串
        /// </summary>
        public string GetViewLastVdate(string strTableName)
        {
            // A table name cannot be a SQL parameter, so it is bracketed and joined into the text.
            // MAX over an empty table yields NULL, which arrives as DBNull.
            object value = SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringMaster, CommandType.Text, "SELECT MAX(vDate) FROM [" + strTableName + "]");
            if (value == null || value == DBNull.Value)
                return string.Empty;
            // ToShortDateString uses the current culture, so anything that parses this string must
            // use the same culture.
            return Convert.ToDateTime(value).ToShortDateString();
        }

        /// <summary>
        /// 获取当前采集库最早的访问日期（最早的 View_年_月_日 表），没有时为空串
        /// </summary>
        public string GetViewFistVdate()
        {
            // In LIKE the underscore matches any single character, so this can return names beyond
            // the View_ prefix. The exact shape is checked in C# below.
            DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringCurrentGather, CommandType.Text, "SELECT name FROM SysObjects WHERE name LIKE 'View_%'");
            // MaxValue works as a "none found" sentinel, because any real table day is earlier.
            DateTime first = DateTime.MaxValue;
            foreach (DataRow row in table.Rows)
            {
                string[] parts = Convert.ToString(row[0]).Split('_');
                int y, m, d;
                // Only names that split into exactly four parts, where the first is View in any
                // case and the last three parse as integers, count. A name such as View_Extra is
                // skipped.
                if (parts.Length == 4 && string.Equals(parts[0], "View", StringComparison.OrdinalIgnoreCase) && int.TryParse(parts[1], out y) && int.TryParse(parts[2], out m) && int.TryParse(parts[3], out d))
                {
                    // If the three numbers do not form a valid date, the DateTime constructor
                    // throws, and that exception leaves this method.
                    DateTime day = new DateTime(y, m, d);
                    if (day < first)
                        first = day;
                }
            }
            return first == DateTime.MaxValue ? string.Empty : first.ToShortDateString();
        }
        #endregion
    }
}
