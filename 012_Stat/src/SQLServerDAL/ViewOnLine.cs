/*
 * Answers online-visitor queries against a gather database chosen by model.GatherID. The
 * StatInfo-based methods set the day table name, column list and flags on the model they receive,
 * so they change the caller's object, and then let ViewItemParmeters build the parameters. The
 * private helpers use this class's own six-parameter set instead. Results are mapped by
 * ViewItems.Online.GetPvIpUv or ViewItemParmeters.GetList, or returned as a raw DataTable.
 */
using System;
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
	internal class ViewOnLine : Stat.IDAL.IViewOnLine
	{
		#region Paramers const

		private const string PARM_WEBID = "@Webid";
		private const string PARM_CELLS = "@Cells";
		private const string PARM_T1 = "@t1";
		private const string PARM_T2 = "@t2";
		private const string PARM_TABLENAME = "@TableName";
		private const string PARM_IP = "@IP";

		#endregion

		#region IViewOnLine 成员

		public List<Stat.Model.Online> GetPvIpUv(StatInfo model)
		{
			// Overwrites TableName, Cells and both flags on the caller's model, replacing any
			// values set there before the call.
			model.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
			model.Cells = "top 10000 ip,Mac,vMinute";
			model.IsTimeslots = true;
			model.IsIp = true;
			SqlParameter[] sqlPrams = ViewItemParmeters.SetSqlParmeter(model);
			DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "[Stat_ViewClick_OnLine_Key_Get]",sqlPrams);
			return ViewItems.Online.GetPvIpUv(table);
		}

		public IList<Model.Online> GetOnLineList(Model.StatInfo statModel, ref PageInfo pageModel)
		{
			// A null or empty IP lists the start day's table by web id. Any other IP goes to the
			// key procedure, which receives no table name.
			if (string.IsNullOrEmpty(statModel.IP))
				return Get_OnLineList(statModel.WebID, statModel.GatherID, "IP,Area1", statModel.StartTime, statModel.EndTime);
			return GetViewOnClick_OnLine_Key(statModel.WebID, statModel.GatherID, "IP,Area1", statModel.StartTime, statModel.EndTime, statModel.IP);
		}

		public List<Stat.Model.ViewClick> GetReferer(StatInfo model)
		{
			model.TableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
			model.Cells = "top 10000 IP,ViewTime,UrlPage,UrlFrom,Mac";
			model.IsIp = true;
			model.IsTimeslots = true;
			SqlParameter[] sqlPrams = ViewItemParmeters.SetSqlParmeter(model);
			return ViewItemParmeters.GetList(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "[Stat_ViewClickLoadRefererByOnline]", sqlPrams));
		}

		/// <summary>
		/// Unlike the other queries, this one does not set TableName, so the procedure gets
		/// whatever table name the caller's model already holds.
		/// </summary>
		public DataTable GetStayPage(StatInfo model)
		{
			model.Cells = "top 10000 IP,ViewTime,UrlPage,UrlFrom";
			model.IsTimeslots = true;
			SqlParameter[] sqlPrams = ViewItemParmeters.SetSqlParmeter(model);
			return SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "Stat_ViewClickLoadPageByWebid", sqlPrams);
		}

		#endregion

		private IList<Stat.Model.Online> GetViewOnClick_OnLine_Key(int webid, int gatherID, string Cells, DateTime t1, DateTime t2, string ip)
		{
			// Passes null as the table name, so @TableName carries a null value to the procedure.
			SqlParameter[] sqlParms = SetParmeters(webid, null, Cells, t1, t2, ip);
			return ViewItems.Online.GetPvIpUv(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(gatherID), CommandType.StoredProcedure, "Stat_ViewClick_OnLine_Key_Get", sqlParms));
		}

		private IList<Stat.Model.Online> Get_OnLineList(int webid, int gatherID, string Cells, DateTime t1, DateTime t2)
		{
			// Only t1 chooses the day table, and t2 is sent only as @t2.
			string tableName = "View_" + t1.Year + "_" + t1.Month + "_" + t1.Day;
			SqlParameter[] sqlParms = SetParmeters(webid, tableName, Cells, t1, t2, null);
			return ViewItems.Online.GetPvIpUv(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(gatherID), CommandType.StoredProcedure, "Stat_ViewClickLoadOnLineByWebid", sqlParms));
		}

		#region ParameterValue

		private static SqlParameter[] SetParmeters(int webid, string tableName, string Cells, DateTime t1, DateTime t2, string ip)
		{
			// Array positions must match GetParmeters: Webid, Cells, t1, t2, TableName, IP.
			SqlParameter[] parms = GetParmeters();
			parms[0].Value = webid;
			parms[1].Value = Cells;
			parms[2].Value = t1;
			parms[3].Value = t2;
			parms[4].Value = tableName;
			parms[5].Value = ip;
			return parms;
		}

		private static SqlParameter[] GetParmeters()
		{
			SqlParameter[] parms = new SqlParameter[]{
                new SqlParameter(PARM_WEBID,SqlDbType.Int),
                new SqlParameter(PARM_CELLS,SqlDbType.NVarChar),
                new SqlParameter(PARM_T1,SqlDbType.DateTime),
                new SqlParameter(PARM_T2,SqlDbType.DateTime),
                new SqlParameter(PARM_TABLENAME,SqlDbType.NVarChar),
                new SqlParameter(PARM_IP,SqlDbType.NVarChar)
            };
			return parms;
		}

		#endregion
	}
}
