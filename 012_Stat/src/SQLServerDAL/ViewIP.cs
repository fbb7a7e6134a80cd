/*
 * Reads visitor IP data two ways. GetList, marked obsolete, points the caller's StatInfo at the
 * ViewIP summary and keys StatItem rows by IP. GetItem targets one day's View_ table, runs
 * Stat_ViewClickLoadByWebid on the model's gather server and maps the rows with GetString.GetList,
 * which takes IP as the item column. Both methods overwrite TableName and Cells on the given
 * model.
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
    /// IP
    /// </summary>
    internal class ViewIP : IViewIP
    {

        /// <summary>
        /// For WebControl
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        #region IViewIP 成员

        [Obsolete("The mothe is obsolete,will be remove")]
        public List<Stat.Model.StatItem> GetList(StatInfo model)
        {
            model.TableName = "ViewIP";
            model.Cells = "IP,pvCount,ipCount,uvCount,nuvCount,timCount,otimCount,vYear,vMonth,vDay";
            return StatItem.GetList(Common.GetViewItemData(model), "IP", 1);
        }

        #endregion

        #region For Analysis

        /// <summary>
        /// DAL for Analy
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<ViewItem_String> GetItem(StatInfo model)
        {
            model.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
            // Only 5000 rows are requested here, against 30000 for the integer-keyed readers; IP
            // must stay in the list because it is the column name handed to GetString.GetList
            // below.
            model.Cells = "top 5000 [id],IP,Mac,View_Alone";
            SqlParameter[] sqlParameters = CommonParmeters.ViewItemParmeters.SetSqlParmeter(model);
            DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "Stat_ViewClickLoadByWebid", sqlParameters);
            return ViewItems.GetString.GetList(table, "IP");
        }

        #endregion
    }
}
