/*
 * Reads .NET framework statistics for one site. GetList reads the aggregated ViewClrVersion table
 * through Common.GetViewItemData and maps NetFW as an integer ID. GetItem fetches up to 30000 raw
 * rows from the gather server's per-day table. Both methods overwrite the caller's TableName and
 * Cells before querying.
 */
using System.Collections.Generic;
using System.Data;
using Stat.Model;
using Stat.IDAL;
using Stat.SQLServerDAL.ViewItems;
using Stat.SQLServerDAL.CommonParmeters;
using Stat.DBUtility;
using System.Data.SqlClient;

namespace Stat.SQLServerDAL
{
    /// <summary>
    /// .NET框架统计
    /// </summary>
    internal class ViewClrVersion : IViewClrVersion
    {
        #region IViewClrVersion 成员

        /// <summary>
        /// 查询数据库获取统计结果
        /// </summary>
        /// <param name="model">统计模型</param>
        /// <returns>统计结果集</returns>
        public List<Model.StatItem> GetList(StatInfo model)
        {
            model.TableName = "ViewClrVersion";
            model.Cells = "NetFW,pvCount,ipCount,uvCount,nuvCount,timCount,otimCount,vYear,vMonth,vDay";
            // Type 0 makes StatItem store NetFW in ID rather than Name.
            return StatItem.GetList(Common.GetViewItemData(model), "NetFW", 0);
        }

        /// <summary>
        /// 获取.NET框架的访问明细
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<ViewItem_Int> GetItem(StatInfo model)
        {
            model.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
            // The TOP limit is part of the column text, so it is applied inside the procedure's
            // query.
            model.Cells = "top 30000 id,NetFW,ip,mac,View_Alone";
            SqlParameter[] parms = ViewItemParmeters.SetSqlParmeter(model);
            DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID),
                               CommandType.StoredProcedure, "Stat_ViewClickLoadByWebid", parms);
            return GetInt.GetList(dt, "NetFW");
        }

        #endregion
    }
}
