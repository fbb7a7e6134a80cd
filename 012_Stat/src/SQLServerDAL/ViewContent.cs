/*
 * Reads content statistics for one site. GetList reads the aggregated ViewContent table and maps
 * CtId as an integer ID. GetItem reads up to 30000 raw rows from the gather server's per-day
 * table. Both methods overwrite the caller's TableName and Cells.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Stat.Model;
using Stat.IDAL;
using Stat.SQLServerDAL.CommonParmeters;
using Stat.SQLServerDAL.ViewItems;
using Stat.DBUtility;

namespace Stat.SQLServerDAL
{
    /// <summary>
    /// 内容统计
    /// </summary>
    internal class ViewContent : IViewContent
    {

        #region IViewContent 成员

        /// <summary>
        /// 查询数据库获取统计结果
        /// </summary>
        /// <param name="model">统计模型</param>
        /// <returns>统计结果集</returns>
        public List<Model.StatItem> GetList(StatInfo model)
        {
            model.TableName = "ViewContent";
            model.Cells = "CtId,pvCount,ipCount,uvCount,nuvCount,timCount,otimCount,vYear,vMonth,vDay";
            return StatItem.GetList(Common.GetViewItemData(model), "CtId", 0);
        }

        /// <summary>
        /// 统计访问明细
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<ViewItem_Int> GetItem(StatInfo model)
        {
            model.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
            // isnull maps rows with no content id to 0, so GetInt.GetList receives an integer in
            // every row.
            model.Cells = "top 30000 id,isnull(CtID,0) as CtID,ip,mac,View_Alone";
            SqlParameter[] parms = ViewItemParmeters.SetSqlParmeter(model);
            DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID),
                               CommandType.StoredProcedure, "Stat_ViewClickLoadContentByWebid", parms);
            return GetInt.GetList(dt, "CtID");
        }

        #endregion
    }
}
