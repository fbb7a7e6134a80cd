/*
 * Reads one day's click rows, adds a Tele column filled for each row from ipLibrary.Get, and
 * groups the rows by that value with GetString.GetList.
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
	internal class ViewTele : Stat.IDAL.IViewTele
	{
		#region IViewTele 成员

		/// <summary>
		/// 网络接入商明细：当天的访问记录，每个IP的接入商取自IP库（Stat_IP 的 Tele）。
		/// </summary>
		public List<ViewItem_String> GetItem(StatInfo model)
		{
			model.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
			model.Cells = "top 30000 id,ip,mac,View_Alone";
			SqlParameter[] parms = ViewItemParmeters.SetSqlParmeter(model);
			DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "Stat_ViewClickLoadPageByWebid", parms);
			table.Columns.Add("Tele", typeof(string));
			// Caches the result per trimmed IP, so each distinct address is looked up once however
			// many rows share it.
			Dictionary<string, string> tele = new Dictionary<string, string>();
			IP ipLibrary = new IP();
			foreach (DataRow dr in table.Rows)
			{
				string ip = dr["ip"].ToString().Trim();
				if (!tele.ContainsKey(ip))
				{
					DataTable info = ipLibrary.Get(ip);
					// An address with no match gets an empty string, which then groups as its own
					// Tele value.
					tele[ip] = info.Rows.Count > 0 ? info.Rows[0]["Tele"].ToString() : "";
				}
				dr["Tele"] = tele[ip];
			}
			return GetString.GetList(table, "Tele");
		}

		#endregion
	}
}
