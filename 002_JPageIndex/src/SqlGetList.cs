/*
 * Reads one page of rows by building ad hoc SELECT TOP text, plus a separate COUNT(*) for the
 * total, over a SQL Server or OLE DB connection. Pages after the first skip earlier rows by
 * comparing the sort field against the max or min of the first (PageIndex-1)*PageSize sort values.
 * Because of this, the sort field must be unique and non-null for page boundaries to line up. Both
 * overloads are identical apart from the connection type they pass to DataHelper.GetDataTable.
 * DataHelper closes the connection after each query, and the next Fill reopens it.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data;

namespace JPageIndex
{
    /// <summary>
    /// 数据库操作类
    /// </summary>
    public class SqlGetList
    {
        #region 公共方法

        /// <summary>
        /// 取得DataTable对象
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="Fields">要获得的字段名</param>
        /// <param name="sqlWhere">SQL子句</param>
        /// <param name="SortField">排序字段(不能为空)</param>
        /// <param name="SortType">排序类型(0顺序，1反序)</param>
        /// <param name="PageSize">页数量</param>
        /// <param name="PageIndex">当前页数</param>
        /// <param name="RecordCount">返回记录总数的变量</param>
        ///  <param name="conn">SqlConnection对象</param>
        /// <returns></returns>
        public static System.Data.DataTable Get(string tableName, string Fields, string sqlWhere, string SortField, int SortType, int PageSize, int PageIndex, ref int RecordCount, SqlConnection conn)
        {
            // The text pieces are concatenated as given, so tableName, Fields, SortField and
            // sqlWhere must already be valid SQL fragments. sqlWhere must be non-null, and an
            // empty string means no filter.
            string strGetData = "";
            string strTmp = "";
            string strOrder = "";
            string strSqlCount = "";
            System.Data.DataTable dtCount;
            // Any non-zero SortType means descending: rows are kept below the minimum of the
            // skipped keys. Zero means ascending: rows are kept above the maximum.
            if (SortType != 0)
            {
                strTmp += "<(select min";
                strOrder = " order by " + SortField + " desc";
            }
            else
            {
                strTmp += ">(select max";
                strOrder = " order by " + SortField + " asc";
            }
            // Page 1 needs no skipping, so it is a plain TOP PageSize query with the optional
            // filter and order.
            if (PageIndex == 1)
            {
                if (sqlWhere.Length > 0)
                {
                    strGetData = "select top " + PageSize + " " + Fields;
                    strGetData = strGetData + " from " + tableName + " where " + sqlWhere + " " + strOrder;
                }
                else
                {
                    strGetData = "select top " + PageSize + " " + Fields;
                    strGetData = strGetData + " from " + tableName + strOrder;
                }
            }
            else
            {
                // For example, with page 3, size 10 and ascending order, the inner query takes the
                // first 20 sort keys, and the outer query returns the next 10 rows whose key is
                // above their max.
                strGetData = "select top " + PageSize + " " + Fields + " from " + tableName + " " +
                    "where " + SortField + strTmp + "(" + SortField + ") " +
                    "from (select top " + (PageIndex - 1) * PageSize + " " + SortField + " from " + tableName + strOrder + ") as tblTmp)" + strOrder;
                // With a filter, the string built just above is discarded. The filter is applied
                // both inside the skipped-keys subquery and to the outer rows, so both counts
                // refer to the same filtered set.
                if (sqlWhere.Length > 0)
                {
                    strGetData = "select top " + PageSize + " " + Fields + " from " + tableName;
                    strGetData = strGetData + " where " + SortField + strTmp + "(" + SortField + ") from (select top ";
                    strGetData = strGetData + (PageIndex - 1) * PageSize + " " + SortField + " from " + tableName + " where " + sqlWhere + " ";
                    strGetData = strGetData + strOrder + ") as tblTmp) and " + sqlWhere + " " + strOrder;
                }
            }

            // The count uses the same filter as the data query, so RecordCount matches the pages
            // being read.
            if (sqlWhere.Length > 0)
            {
                strSqlCount = "select count(*) from " + tableName + " where " + sqlWhere;
            }
            else
            {
                strSqlCount = "select count(*) from " + tableName;
            }
            // The count runs first and leaves the connection closed. The data query below reopens
            // it through Fill.
            dtCount = DataHelper.GetDataTable(strSqlCount, conn);
            if (dtCount != null)
            {
                // The total is the first cell of the count result and is written to the caller's
                // variable before the page rows are fetched.
                RecordCount = Convert.ToInt32(dtCount.Rows[0][0]);
            }

            // Errors from either query surface as a plain Exception rethrown by DataHelper.
            return DataHelper.GetDataTable(strGetData, conn);
        }

        /// <summary>
        /// 取得DataTable对象
        /// </summary>
        /// <param name="tableName">表名</param>
        /// <param name="Fields">要获得的字段名</param>
        /// <param name="sqlWhere">SQL子句</param>
        /// <param name="SortField">排序字段(不能为空)</param>
        /// <param name="SortType">排序类型(0顺序，1反序)</param>
        /// <param name="PageSize">页数量</param>
        /// <param name="PageIndex">当前页数</param>
        /// <param name="RecordCount">返回记录总数的变量</param>
        ///  <param name="conn">OleDbConnection对象</param>
        /// <returns></returns>
        public static System.Data.DataTable Get(string tableName, string Fields, string sqlWhere, string SortField, int SortType, int PageSize, int PageIndex, ref int RecordCount, OleDbConnection conn)
        {
            // Mirrors the SqlConnection overload step by step; only the DataHelper.GetDataTable
            // overload it calls differs.
            string strGetData = "";
            string strTmp = "";
            string strOrder = "";
            string strSqlCount = "";
            System.Data.DataTable dtCount;
            if (SortType != 0)
            {
                strTmp += "<(select min";
                strOrder = " order by " + SortField + " desc";
            }
            else
            {
                strTmp += ">(select max";
                strOrder = " order by " + SortField + " asc";
            }
            // Same first-page shortcut as the SQL Server version. TOP and the derived-table syntax
            // are sent unchanged to the OLE DB provider.
            if (PageIndex == 1)
            {
                if (sqlWhere.Length > 0)
                {
                    strGetData = "select top " + PageSize + " " + Fields;
                    strGetData = strGetData + " from " + tableName + " where " + sqlWhere + " " + strOrder;
                }
                else
                {
                    strGetData = "select top " + PageSize + " " + Fields;
                    strGetData = strGetData + " from " + tableName + strOrder;
                }
            }
            else
            {
                // Same skip-by-max/min construction, e.g. page 2 at size 15 skips the first 15
                // sort keys.
                strGetData = "select top " + PageSize + " " + Fields + " from " + tableName + " " +
                    "where " + SortField + strTmp + "(" + SortField + ") " +
                    "from (select top " + (PageIndex - 1) * PageSize + " " + SortField + " from " + tableName + strOrder + ") as tblTmp)" + strOrder;
                if (sqlWhere.Length > 0)
                {
                    strGetData = "select top " + PageSize + " " + Fields + " from " + tableName;
                    strGetData = strGetData + " where " + SortField + strTmp + "(" + SortField + ") from (select top ";
                    strGetData = strGetData + (PageIndex - 1) * PageSize + " " + SortField + " from " + tableName + " where " + sqlWhere + " ";
                    strGetData = strGetData + strOrder + ") as tblTmp) and " + sqlWhere + " " + strOrder;
                }
            }

            if (sqlWhere.Length > 0)
            {
                strSqlCount = "select count(*) from " + tableName + " where " + sqlWhere;
            }
            else
            {
                strSqlCount = "select count(*) from " + tableName;
            }
            // The OLE DB count also runs first and closes the connection before the page query
            // reopens it.
            dtCount = DataHelper.GetDataTable(strSqlCount, conn);
            if (dtCount != null)
            {
                RecordCount = Convert.ToInt32(dtCount.Rows[0][0]);
            }

            // Returns the page rows as a detached DataTable; the connection is closed again by the
            // time this returns.
            return DataHelper.GetDataTable(strGetData, conn);
        }

        #endregion
    }
}
