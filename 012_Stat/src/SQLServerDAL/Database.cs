/*
 * Runs paged, keyword-filtered queries against a caller-chosen table on either the master database
 * or a gather server, and lists that database's tables. GetList first resolves the connection
 * string with GetConnectionString. It then checks the table, the field list and the sort column
 * against the live schema through IsTable, IsFieldList and IsColumn. Only after all checks pass
 * does it build the WHERE text and hand everything to ProGetList.GetFromDataTable. GetTables uses
 * the same connection lookup and reads the system catalog directly.
 */
using System;
using System.Data;
using Stat.Model;
using Stat.IDAL;
using Stat.DBUtility;
using JPageIndex;
using System.Data.SqlClient;

namespace Stat.SQLServerDAL
{
    /// <summary>
    /// 数据库查询
    /// </summary>
    internal class Database : IDatabase
    {
        #region IDatabase 成员

        /// <summary>
        /// 数据库查询
        /// </summary>
        /// <param name="database"></param>
        /// <param name="pageInfo"></param>
        /// <returns></returns>
        public System.Data.DataTable GetList(Stat.Model.Database database, ref PageInfo pageInfo)
        {
            //取得连接字符串
            string strCon = GetConnectionString(database.DatabaseId);
            //校验表名和列名
            if (!IsTable(strCon, database.Datatable))
            {
                // The table, field and sort names are concatenated into SQL by the paging call, so
                // each is checked against the schema first and rejected by parameter name if
                // unknown.
                throw new ArgumentException("Datatable");
            }
            // A field list of "*" passes, as does "id, name" when both columns exist in the table.
            if (!IsFieldList(strCon, database.Datatable, database.GetField))
            {
                throw new ArgumentException("GetField");
            }
            // An empty sort field skips the check and is passed on as is.
            if (!string.IsNullOrEmpty(database.SortField) && !IsColumn(strCon, database.Datatable, database.SortField))
            {
                throw new ArgumentException("SortField");
            }
            //条件
            string strWhere = string.Empty;
            //键值
            strWhere += " 1=1";
            // The query column is only checked when a keyword is given; with an empty keyword the
            // WHERE stays " 1=1".
            if (!database.Keyword.Equals(""))
            {
                if (!IsColumn(strCon, database.Datatable, database.QueryField))
                {
                    throw new ArgumentException("QueryField");
                }
                // Doubling "]" keeps the column name inside its brackets, and doubling "'" keeps
                // the keyword inside its quotes; for example, keyword O'Neil becomes LIKE
                // '%O''Neil%'.
                strWhere += " and [" + database.QueryField.Replace("]", "]]") + "] LIKE '%" + database.Keyword.Replace("'", "''") + "%'";
            }
            //条数
            int iTotalRecords = 0;
            // "Stat_PageIndex" names the stored procedure that does the paging, and the total row
            // count comes back through iTotalRecords.
            DataTable dtResult = ProGetList.GetFromDataTable(database.Datatable, database.GetField, strWhere, database.SortField, database.SortStype, pageInfo.PageSize, pageInfo.PageIndex, ref iTotalRecords, "Stat_PageIndex", strCon);
            // RecordCount is copied back through the ref parameter so the caller can compute the
            // page count.
            pageInfo.RecordCount = iTotalRecords;
            return dtResult;
        }

        /// <summary>
        /// 获取数据库中所有的表名
        /// </summary>
        /// <param name="databaseServerId"></param>
        /// <returns></returns>
        public string[,] GetTables(int databaseServerId)
        {
            //取得连接字符串
            string strCon = GetConnectionString(databaseServerId);
            //查询sql
            string strSql = "SELECT b.name as keyName,a.Name as Tablename FROM SysObjects a,SysColumns b";
            // Restricts to user tables (XType 'U') and keeps columns whose colid appears among
            // that table's keyno values in sysindexkeys, so a table can yield several rows or
            // none.
            strSql += " Where a.XType='U' and b.id=Object_Id(a.Name) and b.colid in (select keyno from sysindexkeys where id=Object_Id(a.Name)) order by a.name asc";
            //获取结果
            DataTable dtResult = SqlHelper.ExecuteDataTable(strCon, CommandType.Text, strSql, null);
            //判断
            if (dtResult != null && dtResult.Rows.Count > 0)
            {
                // Column 0 holds keyName and column 1 holds Tablename, one row per result row, in
                // table-name order.
                string[,] result = new string[dtResult.Rows.Count, 2];
                for (int i = 0; i < dtResult.Rows.Count; i++)
                {
                    result[i, 0] = dtResult.Rows[i][0].ToString();
                    result[i, 1] = dtResult.Rows[i][1].ToString();
                }
                return result;
            }
            // Returns null rather than an empty array when nothing matched.
            return null;
        }

        #endregion

        #region//方法

        /// <summary>
        /// 获取连接字符串
        /// </summary>
        /// <param name="databaseServerId"></param>
        /// <returns></returns>
        private static string GetConnectionString(int databaseServerId)
        {
            //主库连接字符串
            string strCon = string.Empty;
            //判断
            if (databaseServerId > 0)
            {
                // Any positive id selects that gather server's connection; zero or a negative id
                // falls through to the master database.
                strCon = SqlHelper.ConnectionStringGather(databaseServerId);
            }
            else
            {
                strCon = SqlHelper.ConnectionStringMaster;
            }
            return strCon;
        }

        /// <summary>
        /// 判断表是否存在
        /// </summary>
        private static bool IsTable(string strCon, string table)
        {
            if (string.IsNullOrEmpty(table))
            {
                // Rejects an empty name before any database round trip.
                return false;
            }
            // The length 776 allows a fully qualified name such as server.database.schema.object
            // with brackets.
            SqlParameter[] parms = { new SqlParameter("@Table", SqlDbType.NVarChar, 776) };
            parms[0].Value = table;
            object result = SqlHelper.ExecuteScalar(strCon, CommandType.Text, "SELECT OBJECT_ID(@Table)", parms);
            // OBJECT_ID yields NULL for an unknown name, which arrives as DBNull; any object kind
            // it resolves counts, not only tables.
            return result != null && !Convert.IsDBNull(result);
        }

        /// <summary>
        /// 判断列是否属于该表
        /// </summary>
        private static bool IsColumn(string strCon, string table, string column)
        {
            if (string.IsNullOrEmpty(table) || string.IsNullOrEmpty(column))
            {
                // Empty names are rejected without querying.
                return false;
            }
            SqlParameter[] parms = { new SqlParameter("@Table", SqlDbType.NVarChar, 776), new SqlParameter("@Column", SqlDbType.NVarChar, 128) };
            parms[0].Value = table;
            parms[1].Value = column;
            // COL_LENGTH returns NULL when either the table or the column is unknown, so one query
            // covers both checks.
            object result = SqlHelper.ExecuteScalar(strCon, CommandType.Text, "SELECT COL_LENGTH(@Table,@Column)", parms);
            return result != null && !Convert.IsDBNull(result);
        }

        /// <summary>
        /// 判断查询字段列表是否都属于该表
        /// </summary>
        private static bool IsFieldList(string strCon, string table, string fields)
        {
            if (string.IsNullOrEmpty(fields))
            {
                return false;
            }
            // An empty entry such as in "a,,b" trims to "" and fails IsColumn, so the whole list
            // is rejected.
            foreach (string field in fields.Split(','))
            {
                string name = field.Trim();
                // "*" is accepted in any position without a lookup; every other name costs one
                // query.
                if (name != "*" && !IsColumn(strCon, table, name))
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
    }
}
