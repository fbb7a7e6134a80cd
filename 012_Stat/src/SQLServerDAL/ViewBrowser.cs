/*
 * Reads browser visit statistics in two ways. GetList aims the caller's StatInfo at the
 * ViewBrowser aggregate table and feeds Common.GetViewItemData's result to StatItem.GetList, keyed
 * on BranId. GetItem reads single visit rows from a per-day table on the gather database selected
 * by GatherID.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

using Stat.DBUtility;
using Stat.Model;

namespace Stat.SQLServerDAL
{
    internal class ViewBrowser : Stat.IDAL.IViewBrowser
    {
        #region  统计组中各浏览器被访问情况

        /// <summary>
        /// 获得访问记录
        /// </summary>
        public List<Stat.Model.StatItem> GetList(Stat.Model.StatInfo model)
        {
            // Overwrites TableName and Cells on the caller's object, so that StatInfo still
            // carries these values after the call.
            model.TableName = "ViewBrowser";
            model.Cells = "BranId,pvCount,ipCount,uvCount,nuvCount,timCount,otimCount,vYear,vMonth,vDay";

            return StatItem.GetList(Common.GetViewItemData(model), "BranId", 0);
        }
        #endregion

        #region  相关信息统计

        /// <summary>
        /// 获得访问记录
        /// </summary>
        public List<Stat.Model.ViewItem_Int> GetItem(Stat.Model.StatInfo model)
        {
            Stat.Model.StatInfo sModel = model;
            // The day table name is built from StartTime without zero padding, so month 3 and day
            // 5 give View_<year>_3_5.
            sModel.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
            model.Cells = "top 30000 id,BranId,ip,mac,View_Alone";
            SqlParameter[] sqlParameters = CommonParmeters.ViewItemParmeters.SetSqlParmeter(model);
            DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "Stat_ViewClickLoadByWebid", sqlParameters);
            return ViewItems.GetInt.GetList(table, "BranID");
        }
        #endregion
    }
}
