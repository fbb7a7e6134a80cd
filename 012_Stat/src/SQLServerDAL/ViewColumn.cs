/*
 * Reads column (CoId) visit statistics. GetList aims the caller's StatInfo at the ViewColumn
 * aggregate table and maps Common.GetViewItemData's result through StatItem.GetList, keyed on
 * CoId. GetItem reads up to 30000 single visit rows from the per-day table on the gather database
 * and maps them with ViewItems.GetInt.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

using Stat.DBUtility;
using Stat.Model;

namespace Stat.SQLServerDAL
{
    internal class ViewColumn : Stat.IDAL.IViewColumn
    {
        #region  统计栏目被访问情况
        /// <summary>
        /// 获得访问记录
        /// </summary>
        public List<Stat.Model.StatItem> GetList(Stat.Model.StatInfo model)
        {
            model.TableName = "ViewColumn";
            model.Cells = "CoId,pvCount,ipCount,uvCount,nuvCount,timCount,otimCount,vYear,vMonth,vDay";

            return StatItem.GetList(Common.GetViewItemData(model), "CoId", 0);
        }
        #endregion

        #region  相关信息统计

        /// <summary>
        /// 获得访问记录
        /// </summary>
        public List<Stat.Model.ViewItem_Int> GetItem(Stat.Model.StatInfo model)
        {
            Stat.Model.StatInfo sModel = model;
            sModel.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
            // The isnull call makes rows with no CoID come back as 0 instead of NULL. The TOP
            // 30000 inside the column list caps how many rows are read.
            model.Cells = "top 30000 id,isnull(CoID,0) as CoID,ip,mac,View_Alone";
            SqlParameter[] sqlParameters = CommonParmeters.ViewItemParmeters.SetSqlParmeter(model);
            // This procedure differs from the one the browser reader calls, but it receives the
            // same parameter set built from the model.
            DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "Stat_ViewClickLoadColumnByWebid", sqlParameters);
            return ViewItems.GetInt.GetList(table, "CoID");
        }
        #endregion
    }
}
