/*
 * Reads search-engine visit statistics keyed on Soid. GetList aims the caller's StatInfo at the
 * ViewSoid aggregate table and maps the result through StatItem.GetList. GetItem reads single
 * visit rows from the per-day table on the gather database selected by GatherID.
 */
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

using Stat.DBUtility;
using Stat.Model;

namespace Stat.SQLServerDAL
{
    internal class ViewRclass : Stat.IDAL.IViewRclass
    {
        #region  统计组中站点被搜索引擎访问情况
        /// <summary>
        /// 获得访问记录
        /// </summary>
        public List<Stat.Model.StatItem> GetList(Stat.Model.StatInfo model)
        {
            model.TableName = "ViewSoid";
            model.Cells = "Soid,pvCount,ipCount,uvCount,nuvCount,timCount,otimCount,vYear,vMonth,vDay";

            return StatItem.GetList(Common.GetViewItemData(model), "Soid", 0);
        }
        #endregion

        #region  相关统计
        /// <summary>
        /// 获得访问记录
        /// </summary>
        public List<Stat.Model.ViewItem_Int> GetItem(Stat.Model.StatInfo model)
        {
            Stat.Model.StatInfo sModel = model;
            sModel.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
            // Unlike the browser and column readers, this column list has no TOP clause, so every
            // row the procedure returns is mapped.
            model.Cells = "[id],SoId,IP,Mac,View_Alone";
            SqlParameter[] sqlParameters = CommonParmeters.ViewItemParmeters.SetSqlParmeter(model);
            DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "Stat_ViewClickLoadEnterByWebid", sqlParameters);
            return ViewItems.GetInt.GetList(table, "SoId");
        }
        #endregion
    }
}
