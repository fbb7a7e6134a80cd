/*
 * Reads referrer statistics for one site. GetList reads the aggregated ViewUrlFrom table and
 * stores UrlFrom as Name. GetItem reads up to 20000 raw rows from the gather server's per-day
 * table, keyed on UrlFrom as strings. Both methods overwrite the caller's TableName and Cells.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Stat.Model;
using Stat.IDAL;
using Stat.SQLServerDAL.CommonParmeters;
using Stat.SQLServerDAL.ViewItems;
using Stat.DBUtility;

namespace Stat.SQLServerDAL
{
    /// <summary>
    /// 来源统计
    /// </summary>
    internal class ViewUrlFrom : IViewUrlFrom
    {
        #region IViewUrlFrom 成员

        /// <summary>
        /// 查询数据库获取统计结果
        /// </summary>
        /// <param name="model">统计模型</param>
        /// <returns>统计结果集</returns>
        public List<Model.StatItem> GetList(StatInfo model)
        {
            model.TableName = "ViewUrlFrom";
            model.Cells = "UrlFrom,pvCount,ipCount,uvCount,nuvCount,timCount,otimCount,vYear,vMonth,vDay";
            return StatItem.GetList(Common.GetViewItemData(model), "UrlFrom", 1);
        }

        /// <summary>
        /// 查询来源的明细
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<ViewItem_String> GetItem(StatInfo model)
        {
            model.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
            // The TOP 20000 cap travels inside the column text.
            model.Cells = "top 20000 [id],IP,Mac,UrlFrom,View_Alone";
            SqlParameter[] parms = ViewItemParmeters.SetSqlParmeter(model);
            // Uses the same procedure as ViewEnter's entry query; only the column list differs.
            DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID),
                               CommandType.StoredProcedure, "Stat_ViewClickLoadEnterByWebid", parms);
            return GetString.GetList(dt, "UrlFrom");
        }

        #endregion
    }
}
