/*
 * Reads raw visit rows for one site from a gather server's per-day table. GetListByGeqHour fetches
 * up to 30000 rows through a stored procedure that takes an hour argument, and passes them to
 * GetInt.GetList keyed on vHour. GetTotal returns that day's row count for the site.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Stat.IDAL;
using Stat.Model;
using Stat.DBUtility;
using Stat.SQLServerDAL.CommonParmeters;
using Stat.SQLServerDAL.ViewItems;
using System.Data.SqlClient;

namespace Stat.SQLServerDAL
{
    /// <summary>
    /// 访问统计
    /// </summary>
    internal class ViewClick : IViewClick
    {
        //常用变量
        private const string PARM_WEBID = "@webid";
        /// <summary>
        /// Column list and table name are passed to the stored procedures as text, not as
        /// identifiers.
        /// </summary>
        private const string PARM_CELLS = "@Cells";
        private const string PARM_TABLE_NAME = "@TableName";
        private const string PARM_HOUR = "@Hour";

        #region IViewClick 成员

        /// <summary>
        /// 获取指定时间段的访问明细
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<ViewItem_Int> GetListByGeqHour(StatInfo model)
        {
            SqlParameter[] parms = new SqlParameter[]{ 
                new SqlParameter(PARM_WEBID,SqlDbType.Int), 
                new SqlParameter(PARM_CELLS,SqlDbType.NVarChar), 
                new SqlParameter(PARM_TABLE_NAME,SqlDbType.NVarChar),
                new SqlParameter(PARM_HOUR,SqlDbType.Int)
            }; ;
            parms[0].Value = model.WebID;
            parms[1].Value = "top 30000 id,ip,mac,View_Alone,vDay,vHour";
            // Month and day are not zero-padded, so a start date of the 5th of March 2024 gives
            // View_2024_3_5.
            parms[2].Value = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
            parms[3].Value = model.Hour;
            // The connection is chosen by the model's GatherID, so each site's data is read from
            // its own gather server.
            DataTable resultTable = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID),
                         CommandType.StoredProcedure, "Stat_ViewClickLoadByGeqHour", parms);
            return GetInt.GetList(resultTable, "vHour");
        }

        /// <summary>
        /// 获取统计总记录条数
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int GetTotal(StatInfo model)
        {
            SqlParameter[] parms = new SqlParameter[]{ 
                new SqlParameter(PARM_WEBID,SqlDbType.Int), 
                new SqlParameter(PARM_TABLE_NAME,SqlDbType.NVarChar)
            };
            parms[0].Value = model.WebID;
            parms[1].Value = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
            object result = SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "Stat_ViewDataLoadCountByWebid", parms);
            // A null scalar gives 0; otherwise the value is parsed from its string form.
            return result == null ? 0 : int.Parse(result.ToString());
        }

        /// <summary>
        /// 获取统计记录
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<ViewItem_Int> GetList(StatInfo model)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
