/*
 * Stores and loads Stat.Model.News rows through stored procedures on the master connection, and
 * runs a filtered, paged search. Insert and Update share one seven-parameter set from
 * SetParmeters. Reads come back either as a DataTable or as an IDataReader, and each form has its
 * own GetModel and GetList pair. The paged Get builds a WHERE string from the filled-in fields of
 * a sample model, hands it to JPageIndex.ProGetList with the Stat_PageIndex procedure, and writes
 * the total record count back into the caller's PageInfo.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Stat.IDAL;
using Stat.DALFactory;
using Stat.Model;
using Stat.DBUtility;

namespace Stat.SQLServerDAL
{
	internal class News : Stat.IDAL.INews
	{
		#region Paramers const

		private const string PARM_TITLE = "@title";
		private const string PARM_AUTHOR = "@Author";
		private const string PARM_CONTENT = "@content";
		private const string PARM_SOURCE = "@Source";
		private const string PARM_ISPASS = "@IsPass";
		private const string PARM_ISTOP = "@IsTop";
		private const string PARM_ID = "@id";
		private const string PARM_NUM = "@Num";

		#endregion

		#region Get Model & List

		/// <summary>
		/// Copies each non-NULL column into the model. A NULL column keeps the property default,
		/// and a null row returns an empty model.
		/// </summary>
		private Stat.Model.News GetModel(DataRow row)
		{
			Stat.Model.News model = new Stat.Model.News();
			if (row != null)
			{
				if (row["ID"] != DBNull.Value)
					model.ID = Convert.ToInt32(row["ID"]);
				if (row["title"] != DBNull.Value)
					model.title = row["title"].ToString();
				if (row["Author"] != DBNull.Value)
					model.Author = row["Author"].ToString();
				if (row["content"] != DBNull.Value)
					model.content = row["content"].ToString();
				if (row["Source"] != DBNull.Value)
					model.Source = row["Source"].ToString();
				if (row["IsPass"] != DBNull.Value)
					model.IsPass = Convert.ToInt32(row["IsPass"]);
				if (row["IsTop"] != DBNull.Value)
					model.IsTop = Convert.ToInt32(row["IsTop"]);
				if (row["AddTime"] != DBNull.Value)
					model.AddTime = Convert.ToDateTime(row["AddTime"]);
			}
			return model;
		}

		/// <summary>
		/// This is the reader counterpart of the row mapper: the SqlHelper getters read the current
		/// record, and AddTime goes through GetUtcDateTime instead of a plain conversion.
		/// </summary>
		private Stat.Model.News GetModel(IDataReader rdr)
		{
			Stat.Model.News model = new Stat.Model.News();
			if (rdr != null)
			{
				model.ID = SqlHelper.GetInt(rdr, "ID");
				model.title = SqlHelper.GetString(rdr, "title");
				model.Author = SqlHelper.GetString(rdr, "Author");
				model.content = SqlHelper.GetString(rdr, "content");
				model.Source = SqlHelper.GetString(rdr, "Source");
				model.IsPass = SqlHelper.GetInt(rdr, "IsPass");
				model.IsTop = SqlHelper.GetInt(rdr, "IsTop");
				model.AddTime = SqlHelper.GetUtcDateTime(rdr, "AddTime");
			}
			return model;
		}

		private List<Stat.Model.News> GetList(DataTable table)
		{
			List<Stat.Model.News> modelList = new List<Stat.Model.News>();
			// A null table yields an empty list, and an empty table runs the loop zero times with
			// the same result.
			if (table != null)
			{
				for (int i = 0; i < table.Rows.Count; i++)
				{
					modelList.Add(this.GetModel(table.Rows[i]));
				}
			}
			return modelList;
		}

		private List<Stat.Model.News> GetList(IDataReader rdr)
		{
			List<Stat.Model.News> modelList = new List<Stat.Model.News>();
			// Advances the reader until Read returns false, mapping each current record. The
			// reader must be non-null and positioned before its first row.
			while (rdr.Read())
			{
				modelList.Add(this.GetModel(rdr));
			}
			return modelList;
		}

		#endregion

		#region Insert & Update & Delete

		/// <summary>
		/// True only when ExecuteNonQuery reports more than zero affected rows.
		/// </summary>
		public bool Insert(Stat.Model.News model)
		{
			SqlParameter[] sqlPrams = SetParmeters(model);
			int ret = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_NewsInsert", sqlPrams);
			return ret > 0;
		}

		public bool Update(Stat.Model.News model)
		{
			SqlParameter[] sqlPrams = SetParmeters(model);
			int ret = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_NewsUpdate", sqlPrams);
			return ret > 0;
		}

		public bool Delete(int id)
		{
			SqlParameter P_id = new SqlParameter(PARM_ID, SqlDbType.Int);
			P_id.Value = id;
			int ret = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_NewsDelete", P_id);
			return ret > 0;
		}

		#endregion

		#region INews 成员

		public IList<Model.News> Get()
		{
			return this.GetList(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_NewsLoadAll", null));
		}

		public IList<Model.News> Get(int id)
		{
			SqlParameter P_id = new SqlParameter(PARM_ID, SqlDbType.Int);
			P_id.Value = id;
			return this.GetList(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_NewsLoadById", P_id));
		}

		public IList<Model.News> Get(int Sum, int IsPass)
		{
			SqlParameter[] P_Skid = new SqlParameter[] { new SqlParameter(PARM_NUM, SqlDbType.Int), new SqlParameter(PARM_ISPASS, SqlDbType.Int) };
			P_Skid[0].Value = Sum;
			P_Skid[1].Value = IsPass;
			return this.GetList(SqlHelper.ExecuteReader(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_NewsLoadByIspass", P_Skid));
		}

		public IList<Model.News> GetTop1(int Num, int IsTop)
		{
			SqlParameter[] P_Skid = new SqlParameter[] { new SqlParameter(PARM_NUM, SqlDbType.Int), new SqlParameter(PARM_ISTOP, SqlDbType.Int) };
			P_Skid[0].Value = Num;
			P_Skid[1].Value = IsTop;
			return this.GetList(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_NewsLoadByIstop", P_Skid));
		}

		private static SqlParameter[] SetParmeters(Stat.Model.News model)
		{
			// Values are assigned by index, so the order title, Author, content, Source, IsPass,
			// IsTop, ID must match GetParmeters, with @id last.
			SqlParameter[] parms = GetParmeters();
			parms[0].Value = model.title;
			parms[1].Value = model.Author;
			parms[2].Value = model.content;
			parms[3].Value = model.Source;
			parms[4].Value = model.IsPass;
			parms[5].Value = model.IsTop;
			parms[6].Value = model.ID;
			return parms;
		}

		private static SqlParameter[] GetParmeters()
		{
			SqlParameter[] parms = new SqlParameter[]{
                new SqlParameter(PARM_TITLE,SqlDbType.NVarChar),
                new SqlParameter(PARM_AUTHOR,SqlDbType.NVarChar),
                new SqlParameter(PARM_CONTENT,SqlDbType.NVarChar),
                new SqlParameter(PARM_SOURCE,SqlDbType.NVarChar),
                new SqlParameter(PARM_ISPASS,SqlDbType.Int),
                new SqlParameter(PARM_ISTOP,SqlDbType.Int),
                new SqlParameter(PARM_ID,SqlDbType.Int)
            };
			return parms;
		}

		/// <summary>
		/// Builds a WHERE fragment from "1=1" so each filter can append " and ...".
		/// </summary>
		public IList<Model.News> Get(Model.News newsModel, ref PageInfo pageModel)
		{
			string where = "1=1";
			if (newsModel.ID > 0)
				where += " and id=" + newsModel.ID;
			// Quotes are doubled before the text goes inside the LIKE literal, so it's becomes
			// it''s and the string stays closed. For title abc and IsPass 1 the clause becomes 1=1
			// and title like '%abc%' and IsPass=1.
			if (newsModel.title != null && newsModel.title.Length > 0)
				where += " and title like '%" + newsModel.title.Replace("'", "''") + "%'";
			if (newsModel.Author != null && newsModel.Author.Length > 0)
				where += " and Author like '%" + newsModel.Author.Replace("'", "''") + "%'";
			// Zero means no filter here, so this search cannot select rows whose IsPass or IsTop
			// is 0.
			if (newsModel.IsPass != 0)
				where += " and IsPass=" + newsModel.IsPass;
			if (newsModel.IsTop != 0)
				where += " and IsTop=" + newsModel.IsTop;
			int iRec = 0;
			// Pages the Stat_News table on its Id column using the caller's sort type, page size
			// and page index. iRec receives the total match count through ref.
			IList<Stat.Model.News> _lsNews = GetList(JPageIndex.ProGetList.GetFromDataTable("Stat_News", "*", where, "Id", pageModel.SortType, pageModel.PageSize, pageModel.PageIndex, ref iRec, "Stat_PageIndex", SqlHelper.ConnectionStringMaster));
			pageModel.RecordCount = iRec;
			return _lsNews;
		}

		#endregion
	}
}
