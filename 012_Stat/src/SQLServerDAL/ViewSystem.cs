/*
 * Reads OprId visit data two ways. GetList points the caller's StatInfo at the ViewSystem summary
 * and keys StatItem rows by OprId. GetItem points it at one day's View_ table, runs
 * Stat_ViewClickLoadByWebid on the model's gather server and maps the rows through GetInt.GetList.
 * Both methods overwrite TableName and Cells on the model they receive.
 */
using System.Collections.Generic;
using Stat.IDAL;
using Stat.Model;
using System.Data.SqlClient;
using System.Data;
using Stat.DBUtility;

namespace Stat.SQLServerDAL
{
    /// <summary>
    /// 系统
    /// </summary>
    internal class ViewSystem : IViewSystem
    {

        /// <summary>
        /// For WebControl
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        #region IViewSystem 成员

        public List<Stat.Model.StatItem> GetList(StatInfo model)
        {
            model.TableName = "ViewSystem";
            model.Cells = "oprId,pvCount,ipCount,uvCount,nuvCount,timCount,otimCount,vYear,vMonth,vDay";
            return StatItem.GetList(Common.GetViewItemData(model), "OprId", 0);
        }

        #endregion

        #region For Analysis
        /// <summary>
        /// DAL for Analy
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<ViewItem_Int> GetItem(StatInfo model)
        {
            model.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
            model.Cells = "top 30000 id,OprId,ip,mac,View_Alone";
            SqlParameter[] sqlParameters = CommonParmeters.ViewItemParmeters.SetSqlParmeter(model);
            DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "Stat_ViewClickLoadByWebid", sqlParameters);
            // The name is written oprID here and OprId in Cells; GetInt matches DataTable columns
            // by name ignoring case, so both reach the same column.
            return ViewItems.GetInt.GetList(table, "oprID");
        }

        #endregion
    }
}
