/*
 * Reads color-depth statistics for a site. GetList fills the caller's StatInfo with a fixed view
 * name and column list, fetches the aggregated rows through Common.GetViewItemData, and folds them
 * by the ColorDepth column into StatItem entries. GetItem queries a per-day table on the gather
 * database picked by GatherID, through a stored procedure, and maps the raw rows to integer items
 * keyed by ColorDepth. Both methods overwrite TableName and Cells on the model they receive.
 */
using System.Data;
using System.Data.SqlClient;
using Stat.IDAL;
using Stat.DBUtility;
using Stat.Model;
using System.Collections.Generic;

namespace Stat.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:StatView
	/// </summary>
	internal class ViewColorDepth : IViewColorDepth
	{
		
		#region  BasicMethod

		#region GetListArray
		/// <summary>
        /// 获取色深列表
		/// </summary>
        /// <param name="model"></param>
		/// <returns></returns>
        public List<Model.StatItem> GetList(StatInfo model)
        {
            model.TableName = "ViewColorDepth";
            model.Cells = "ColorDepth,pvCount,ipCount,uvCount,nuvCount,timCount,otimCount,vYear,vMonth,vDay";
            return StatItem.GetList(Common.GetViewItemData(model), "ColorDepth", 0);
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		/// <param name="model"></param>
		public List<ViewItem_Int> GetItem(StatInfo model)
		{
            // The day table name comes from StartTime alone, with no zero padding, so month 3 and
            // day 5 give a name ending in "_3_5".
            model.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
            model.Cells = "top 30000 id,ColorDepth,ip,mac,View_Alone";//设置查询列
            SqlParameter[] parameters = CommonParmeters.ViewItemParmeters.SetSqlParmeter(model);   //设置参数
            DataTable dt =SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "Stat_ViewClickLoadByWebid", parameters);
            return ViewItems.GetInt.GetList(dt, "ColorDepth");
		}

		#endregion  BasicMethod
		#endregion

	}
}
