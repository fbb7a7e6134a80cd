/*
 * Reads visited-page (UrlPage) data. GetList points the caller's StatInfo at the ViewUrlPage
 * summary and keys StatItem rows by UrlPage. GetItem points the model at one day's View_ table and
 * requests up to 10000 rows of id, IP, Mac, UrlPage and View_Alone. It uses
 * Stat_ViewClickLoadUrlPageByRandom rather than the procedure the other view readers share, then
 * maps the rows with GetString.GetList. GetNUrlPage, marked obsolete, runs
 * Stat_ViewClickLoadPageByWebid and returns the raw DataTable without mapping.
 */
using System;
using System.Collections.Generic;
using Stat.IDAL;
using Stat.Model;
using System.Data;
using System.Data.SqlClient;
using Stat.DBUtility;

namespace Stat.SQLServerDAL
{
    /// <summary>
    /// 访问页面
    /// </summary>
    internal class ViewUrlPage : IViewUrlPage
    {

        /// <summary>
        /// For WebControl
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        #region IViewUrlPage 成员

        public List<Stat.Model.StatItem> GetList(StatInfo model)
        {
            model.TableName = "ViewUrlPage";
            model.Cells = "UrlPage,pvCount,ipCount,uvCount,nuvCount,timCount,otimCount,vYear,vMonth,vDay";
            return StatItem.GetList(Common.GetViewItemData(model), "UrlPage", 1);
        }

        #endregion

        #region For Analysis

        /// <summary>
        /// DAL  for Analy
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<ViewItem_String> GetItem(StatInfo model)
        {
            model.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
            model.Cells = "top 10000 [id],IP,Mac,UrlPage,View_Alone";
            SqlParameter[] sqlParameters = CommonParmeters.ViewItemParmeters.SetSqlParmeter(model);
            DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "Stat_ViewClickLoadUrlPageByRandom", sqlParameters);
            // UrlPage is both a requested column and the item column given to GetString, so the
            // two must stay in step.
            return ViewItems.GetString.GetList(table, "UrlPage");
        }

        #endregion

        #region 其它
        [Obsolete("The method is obsolete will be remove", true)]
        public System.Data.DataTable GetNUrlPage(StatInfo model)
        {
            // No TableName is set here, so the parameters carry whatever table the caller's model
            // already holds.
            model.Cells = "top 10000 IP,ViewTime,UrlPage,UrlFrom";
            SqlParameter[] sqlParameters = CommonParmeters.ViewItemParmeters.SetSqlParmeter(model);
            // The sixth parameter from SetSqlParmeter is overwritten with CurrentUrl, or an empty
            // string when it is null, so SetSqlParmeter's parameter order must stay fixed.
            sqlParameters[5].Value = model.CurrentUrl ?? "";

            DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "Stat_ViewClickLoadPageByWebid", sqlParameters);
            return table;
        }
        #endregion
    }
}
