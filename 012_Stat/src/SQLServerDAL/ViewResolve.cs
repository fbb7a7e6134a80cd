/*
 * Provides the same two views keyed by PxId. GetList maps the ViewResolve summary table through
 * StatItem.GetList, and GetItem groups one day's raw click rows, requested with a top 30000 column
 * list, through GetInt.GetList.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Stat.IDAL;
using Stat.DALFactory;
using Stat.Model;
using Stat.DBUtility;
using Stat.SQLServerDAL.CommonParmeters;
using Stat.SQLServerDAL.ViewItems;

namespace Stat.SQLServerDAL
{
	internal class ViewResolve : Stat.IDAL.IViewResolve
	{
		#region IViewResolve 成员

		public List<Stat.Model.StatItem> GetList(StatInfo model)
		{
			model.TableName = "ViewResolve";
			model.Cells = "PxId,pvCount,ipCount,uvCount,nuvCount,timCount,otimCount,vYear,vMonth,vDay";
			return StatItem.GetList(Common.GetViewItemData(model), "PxId", 0);
		}

		public List<Stat.Model.ViewItem_Int> GetItem(StatInfo model)
		{
			model.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
			// Overwrites the caller's TableName and Cells, and the day table name is unpadded, as
			// in the other day-table queries.
			model.Cells = "top 30000 id,PxId,ip,mac,View_Alone";
			SqlParameter[] sqlPrams = ViewItemParmeters.SetSqlParmeter(model);
			DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "Stat_ViewClickLoadByWebid",sqlPrams);
			return GetInt.GetList(table, "PxID");
		}

		#endregion
	}
}
