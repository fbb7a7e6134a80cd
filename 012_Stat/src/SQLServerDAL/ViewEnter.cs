/*
 * Reads entry-page statistics for one site. GetItem reads raw rows from the gather server's
 * per-day table through the private Get and keys them on UrlPage as strings. GetList reads the
 * aggregated ViewEnter table and stores UrlPage as Name. Both methods overwrite the caller's
 * TableName and Cells first.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Stat.Model;
using Stat.IDAL;
using Stat.DBUtility;
using Stat.SQLServerDAL.CommonParmeters;
using Stat.SQLServerDAL.ViewItems;

namespace Stat.SQLServerDAL
{
    /// <summary>
    /// 入口URL统计
    /// </summary>
    internal class ViewEnter : IViewEnter
    {
        #region IViewEnter 成员

        /// <summary>
        /// 获取入口URL访问明细
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<ViewItem_String> GetItem(StatInfo model)
        {
            model.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
            // No TOP limit is set here, so every matching row of the day table is returned.
            model.Cells = "[id],[UrlPage],IP,Mac,ViewTime,View_Alone";
            return GetString.GetList(Get(model), "UrlPage");
        }

        /// <summary>
        /// 查询数据库获取统计结果
        /// </summary>
        /// <param name="model">统计模型</param>
        /// <returns>统计结果集</returns>
        public List<Model.StatItem> GetList(StatInfo model)
        {
            model.TableName = "ViewEnter";
            model.Cells = "UrlPage,pvCount,ipCount,uvCount,nuvCount,timCount,otimCount,vYear,vMonth,vDay";
            // Type 1 makes StatItem store the URL in Name, since it is text.
            return StatItem.GetList(Common.GetViewItemData(model), "UrlPage", 1);
        }

        #endregion

        #region//方法

        /// <summary>
        /// 查询入口明细
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private DataTable Get(StatInfo model)
        {
            SqlParameter[] parms = ViewItemParmeters.SetSqlParmeter(model);
            // ViewUrlFrom calls this same procedure and differs only in its Cells text.
            return SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "Stat_ViewClickLoadEnterByWebid", parms);
        }
        #endregion
    }
}
