/*
 * Reads IsJava visit data two ways. GetList points the caller's StatInfo at the ViewJavaApplet
 * summary and keys StatItem rows by IsJava. GetItem points the model at one day's View_ table,
 * runs Stat_ViewClickLoadByWebid on its gather server and maps the rows with GetInt.GetList,
 * taking IsJava as each item's ItemID. Both methods overwrite TableName and Cells on the model.
 */
using System.Collections.Generic;
using Stat.IDAL;
using Stat.Model;
using System.Data.SqlClient;
using Stat.DBUtility;
using System.Data;
namespace Stat.SQLServerDAL
{
    internal class ViewJavaApplet : IViewJavaApplet
    {

        /// <summary>
        /// For WebControl
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>

        #region IViewJavaApplet 成员

        public List<Stat.Model.StatItem> GetList(StatInfo model)
        {
            model.TableName = "ViewJavaApplet";
            model.Cells = "IsJava,pvCount,ipCount,uvCount,nuvCount,timCount,otimCount,vYear,vMonth,vDay";
            return StatItem.GetList(Common.GetViewItemData(model), "IsJava", 0);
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
            // The column list must keep id, IsJava, ip, mac and View_Alone, the names GetInt
            // reads; the top 30000 prefix travels in the same string.
            model.Cells = "top 30000 id,IsJava,ip,mac,View_Alone";
            SqlParameter[] sqlParameters = CommonParmeters.ViewItemParmeters.SetSqlParmeter(model);
            DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "Stat_ViewClickLoadByWebid", sqlParameters);
            return ViewItems.GetInt.GetList(table, "IsJava");
        }

        #endregion
    }
}
