/*
 * Provides two views keyed by Area1. GetItem reads one day's raw click rows from the gather
 * database and groups them with GetInt.GetList. GetList reads the ViewProvince summary table
 * through Common.GetViewItemData and maps it with StatItem.GetList.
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
	internal class ViewProvince : Stat.IDAL.IViewProvince
	{
		#region IViewProvince 成员

		public List<Stat.Model.ViewItem_Int> GetItem(StatInfo model)
		{
			// Both methods overwrite TableName and Cells on the caller's model.
			model.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
			model.Cells = "top 10000 id,Area1,ip,mac,View_Alone";
			SqlParameter[] sqlPrams = ViewItemParmeters.SetSqlParmeter(model);
			DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "Stat_ViewClickLoadByWebid", sqlPrams);
			return GetInt.GetList(table, "Area1");
		}

		public List<Stat.Model.StatItem> GetList(StatInfo model)
		{
			model.TableName = "ViewProvince";
			model.Cells = "Area1,pvCount,ipCount,uvCount,nuvCount,timCount,otimCount,vYear,vMonth,vDay";
			return StatItem.GetList(Common.GetViewItemData(model), "Area1", 0);
		}
		
		#endregion
	}
}
