/*
 * Builds an exit-page report from one day's click rows. The first loop counts views per page and
 * keeps each visit's latest view, and the second groups those last views by page. The result table
 * holds a total row followed by one row per exit page, ranked by exit count.
 */
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Stat.IDAL;
using Stat.DALFactory;
using Stat.Model;
using Stat.DBUtility;
using Stat.SQLServerDAL.CommonParmeters;

namespace Stat.SQLServerDAL
{
	internal class ViewExit : Stat.IDAL.IViewExit
	{
		#region IViewExit 成员

		/// <summary>
		/// 出口页面：每个访客（IP、Mac）当天最后浏览的页面，按页面汇总。
		/// 列：0 排名，1 出口页面，2 跳出次数，3 IP，4 UV，5 人均次数，6 跳出率；第0行为合计。
		/// </summary>
		public DataTable GetItem(StatInfo model)
		{
			// Month and day are not zero-padded, so a start time on day 5 of month 3 reads table
			// View_<year>_3_5.
			model.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
			model.Cells = "IP,Mac,View_Alone,ViewTime,UrlPage";
			SqlParameter[] parms = ViewItemParmeters.SetSqlParmeter(model);
			DataTable clicks = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "Stat_ViewClickLoadPageByWebid", parms);

			// 每次访问（Mac、View_Alone）的最后一页，以及每个页面的浏览次数
			Dictionary<string, DataRow> last = new Dictionary<string, DataRow>();
			Dictionary<string, int> pv = new Dictionary<string, int>();
			foreach (DataRow dr in clicks.Rows)
			{
				string page = dr["UrlPage"].ToString().Trim();
				pv[page] = pv.ContainsKey(page) ? pv[page] + 1 : 1;
				string visitor = dr["Mac"] + "|" + dr["View_Alone"];
				// Using >= lets a later row with the same ViewTime replace the earlier one, so a
				// tie goes to the row read last.
				if (!last.ContainsKey(visitor) || (System.DateTime)dr["ViewTime"] >= (System.DateTime)last[visitor]["ViewTime"])
					last[visitor] = dr;
			}
			Dictionary<string, List<DataRow>> exits = new Dictionary<string, List<DataRow>>();
			foreach (DataRow dr in last.Values)
			{
				string page = dr["UrlPage"].ToString().Trim();
				if (!exits.ContainsKey(page)) exits[page] = new List<DataRow>();
				exits[page].Add(dr);
			}

			DataTable table = new DataTable();
			table.Columns.Add("id", typeof(int));
			table.Columns.Add("UrlPage", typeof(string));
			table.Columns.Add("ExitCount", typeof(int));
			table.Columns.Add("ipCount", typeof(int));
			table.Columns.Add("uvCount", typeof(int));
			table.Columns.Add("Average", typeof(double));
			table.Columns.Add("ExitRate", typeof(double));
			// The total row holds visits, the distinct IPs and Macs among last views, views per
			// visit, and 100 times visits over views. Each ratio is 0 when its divisor is 0.
			table.Rows.Add(0, "合计", last.Count, Distinct(last.Values, "IP"), Distinct(last.Values, "Mac"),
				last.Count == 0 ? 0 : (double)clicks.Rows.Count / last.Count, clicks.Rows.Count == 0 ? 0 : 100.0 * last.Count / clicks.Rows.Count);
			List<string> pages = new List<string>(exits.Keys);
			// Sorts by exit count, highest first. List.Sort is unstable, so pages with equal
			// counts have no fixed order.
			pages.Sort((a, b) => exits[b].Count.CompareTo(exits[a].Count));
			for (int i = 0; i < pages.Count; i++)
			{
				List<DataRow> rows = exits[pages[i]];
				int uv = Distinct(rows, "Mac");
				// A page viewed 10 times that ends 4 visits from 2 distinct Macs gives Average
				// 10/2 = 5 and ExitRate 100*4/10 = 40. uv is at least 1, and pv is at least the
				// exit count, because every last view was also counted in pv.
				table.Rows.Add(i + 1, pages[i], rows.Count, Distinct(rows, "IP"), uv, (double)pv[pages[i]] / uv, 100.0 * rows.Count / pv[pages[i]]);
			}
			return table;
		}

		#endregion

		private static int Distinct(IEnumerable<DataRow> rows, string cell)
		{
			HashSet<string> set = new HashSet<string>();
			// A DBNull cell becomes an empty string and counts as one value.
			foreach (DataRow dr in rows) set.Add(dr[cell].ToString());
			return set.Count;
		}
	}
}
