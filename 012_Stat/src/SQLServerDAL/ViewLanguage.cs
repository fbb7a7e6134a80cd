/*
 * Reads Lang visit data two ways. GetList points the caller's StatInfo at the ViewLanguage summary
 * and keys StatItem rows by Lang. GetItem points it at one day's View_ table, runs
 * Stat_ViewClickLoadByWebid on the model's gather server and turns the rows into ViewItem_Int with
 * Lang as ItemID. Both methods overwrite TableName and Cells on the model.
 */
using System.Collections.Generic;
using Stat.IDAL;
using Stat.Model;
using System.Data;
using Stat.DBUtility;
using System.Data.SqlClient;
namespace Stat.SQLServerDAL
{
    /// <summary>
    /// 语言
    /// </summary>
    internal class ViewLanguage : IViewLanguage
    {
        #region IViewLanguage 成员
        /// <summary>
        /// For WebControl
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<Stat.Model.StatItem> GetList(StatInfo model)
        {
            model.TableName = "ViewLanguage";
            model.Cells = "Lang,pvCount,ipCount,uvCount,nuvCount,timCount,otimCount,vYear,vMonth,vDay";
            return StatItem.GetList(Common.GetViewItemData(model), "Lang", 0);
        }

        /// <summary>
        /// DAL for Analy
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<ViewItem_Int> GetItem(StatInfo model)
        {
            // Only the start day picks the table name, so each call reads the View_ table of one
            // day.
            model.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
            model.Cells = "top 30000 id,Lang,ip,mac,View_Alone";
            SqlParameter[] sqlParameters = CommonParmeters.ViewItemParmeters.SetSqlParmeter(model);
            DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "Stat_ViewClickLoadByWebid", sqlParameters);
            return ViewItems.GetInt.GetList(table, "Lang");
        }

        #endregion
    }

}
