/*
 * Reads IsAlexa visit data two ways. GetList points the caller's StatInfo at the ViewAlexa summary
 * table and its count columns, fetches through Common.GetViewItemData and lets StatItem.GetList
 * key the rows by IsAlexa. GetItem points the same model at one day's View_ table, builds
 * parameters from it, runs Stat_ViewClickLoadByWebid on the model's gather server and maps the
 * rows with GetInt.GetList. Both methods overwrite TableName and Cells on the model they are
 * given, so the caller's object comes back changed.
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
    /// 是否是alexa
    /// </summary>
    internal class ViewAlexa : IViewAlexa
    {

        /// <summary>
        /// For WebControl
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        #region IViewAlexa 成员

        public List<Stat.Model.StatItem> GetList(StatInfo model)
        {
            model.TableName = "ViewAlexa";
            model.Cells = "IsAlexa,pvCount,ipCount,uvCount,nuvCount,timCount,otimCount,vYear,vMonth,vDay";
            return StatItem.GetList(Common.GetViewItemData(model), "IsAlexa", 0);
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
            // Year, month and day are joined without padding, so month 5, day 7 give
            // View_<year>_5_7; the parameters below are built from TableName and Cells, so both
            // must be set first.
            model.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
            model.Cells = "top 30000 id,IsAlexa,ip,mac,View_Alone";
            SqlParameter[] sqlParameters = CommonParmeters.ViewItemParmeters.SetSqlParmeter(model);
            DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "Stat_ViewClickLoadByWebid", sqlParameters);
            return ViewItems.GetInt.GetList(table, "IsAlexa");
        }

        #endregion
    }
}
