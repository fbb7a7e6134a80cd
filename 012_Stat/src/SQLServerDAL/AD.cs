/*
 * Reads and writes Stat.Model.AD records through stored procedures on the master connection.
 * Insert and Update share one five-parameter set built by SetSqlParmeter, while Delete and the
 * lookups each send a single @id or @Posit value. Every read returns a DataTable that GetList
 * turns, row by row, into models through GetModel, so even a lookup by id comes back as a list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Stat.IDAL;
using Stat.DALFactory;
using Stat.Model;
using Stat.DBUtility;

namespace Stat.SQLServerDAL
{
	internal class AD : Stat.IDAL.IAD
	{
		#region Paramers const

		private const string PARM_ID = "@id";
		private const string PARM_TITLE = "@Title";
		private const string PARM_CODE = "@Code";
		private const string PARM_POSIT = "@Posit";
		private const string PARM_STATE = "@State";

		#endregion

		#region Insert & Update & Delete

		/// <summary>
		/// Returns whether the row count reported by ExecuteNonQuery is above zero, so a call that
		/// touches no row yields false rather than an exception.
		/// </summary>
		public bool Insert(Stat.Model.AD model)
		{
			SqlParameter[] sqlPrams = SetSqlParmeter(model);
			int ret = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_ADInsert", sqlPrams);
			return ret > 0;
		}

		public bool Update(Stat.Model.AD model)
		{
			// Sends the same parameter set as Insert, @id included, together with the new field
			// values.
			SqlParameter[] sqlPrams = SetSqlParmeter(model);
			int ret = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_ADUpdate", sqlPrams);
			return ret > 0;
		}

		public bool Delete(int id)
		{
			SqlParameter P_id = new SqlParameter(PARM_ID, SqlDbType.Int);
			P_id.Value = id;
			int ret = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_ADDelete", P_id);
			return ret > 0;
		}

		#endregion

		#region Get Model & List

		public IList<Stat.Model.AD> Get()
		{
			return GetList(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_ADLoadAll", null));
		}

		/// <summary>
		/// The single-id lookup is still wrapped in a list, so an id with no row gives an empty
		/// list rather than null.
		/// </summary>
		public IList<Stat.Model.AD> Get(int id)
		{
			SqlParameter P_id = new SqlParameter(PARM_ID, SqlDbType.Int);
			P_id.Value = id;
			return GetList(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_ADLoadByID", P_id));
		}

		public IList<Stat.Model.AD> GetPosit(int Posit)
		{
			SqlParameter P_Posit = new SqlParameter(PARM_POSIT, SqlDbType.Int);
			P_Posit.Value = Posit;
			return GetList(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_ADLoadByPosit", P_Posit));
		}

		/// <summary>
		/// A null row yields an empty model, and a NULL column leaves that property at its default.
		/// A column missing from the table makes the DataRow indexer throw.
		/// </summary>
		private Stat.Model.AD GetModel(DataRow row)
		{
			Stat.Model.AD model = new Stat.Model.AD();
			if (row != null)
			{
				if (row["ID"] != DBNull.Value)
					model.ID = Convert.ToInt32(row["ID"]);
				if (row["Title"] != DBNull.Value)
					model.Title = row["Title"].ToString();
				if (row["Code"] != DBNull.Value)
					model.Code = row["Code"].ToString();
				if (row["State"] != DBNull.Value)
					model.State = Convert.ToInt32(row["State"]);
				if (row["Posit"] != DBNull.Value)
					model.Posit = Convert.ToInt32(row["Posit"]);
			}
			return model;
		}

		private IList<Stat.Model.AD> GetList(DataTable table)
		{
			List<Stat.Model.AD> modelList = new List<Stat.Model.AD>();
			// A null or empty table returns an empty list, never null.
			if (table != null && table.Rows.Count > 0)
			{
				for (int i = 0; i < table.Rows.Count; i++)
				{
					modelList.Add(this.GetModel(table.Rows[i]));
				}
			}
			return modelList;
		}

		private static SqlParameter[] SetSqlParmeter(Stat.Model.AD model)
		{
			// Values are set by array index, so this order must match the order GetSqlParmeter
			// builds: ID, Title, Code, Posit, State.
			SqlParameter[] parms = GetSqlParmeter();
			parms[0].Value = model.ID;
			parms[1].Value = model.Title;
			parms[2].Value = model.Code;
			parms[3].Value = model.Posit;
			parms[4].Value = model.State;
			return parms;
		}

		private static SqlParameter[] GetSqlParmeter()
		{
			// A new array is built on every call, so separate Insert and Update calls never share
			// SqlParameter objects.
			SqlParameter[] parms = new SqlParameter[]{
                new SqlParameter(PARM_ID,SqlDbType.Int),
                new SqlParameter(PARM_TITLE,SqlDbType.NVarChar),
                new SqlParameter(PARM_CODE,SqlDbType.NVarChar),
                new SqlParameter(PARM_POSIT,SqlDbType.Int),
                new SqlParameter(PARM_STATE,SqlDbType.Int)
            };
			return parms;
		}

		#endregion
	}
}
