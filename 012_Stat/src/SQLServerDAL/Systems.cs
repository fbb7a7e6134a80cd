/*
 * Maps the site's system settings between Stat.Model.System objects and SQL Server stored
 * procedures on the master connection. Insert and Update both build their parameters through
 * SetParmeters. SetParmeters first adjusts Deferred on the model and packs several properties into
 * the Expansion text. It then fills, by position, the fresh array that GetParmeters returns. Reads
 * run a load procedure and pass the DataTable to GetList, which calls GetModel for each row;
 * GetModel splits Expansion on ‖ back into the same properties. Insert, Update and Delete return
 * true only when the procedure reports more than zero affected rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;
using Stat.DBUtility;
using JPageIndex;
namespace Stat.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:Systems
	/// </summary>
	internal class Systems:ISystems
	{
		#region  SQLParmName常量
	  /// <summary>
	  /// Parameter names shared with the stored procedures. GetParmeters creates them in a fixed
	  /// order that SetParmeters depends on when it assigns values by index.
	  /// </summary>
	  private const string PARM_ID ="@ID";			 
		private const string PARM_WEBNAME ="@WebName";	
		private const string PARM_WEBURL ="@WebUrl";	
		private const string PARM_WEBLOGO ="@WebLogo";
		private const string PARM_WEBFOOT ="@WebFoot";		 
		private const string PARM_ISREG ="@IsReg";	 
        private const string PARM_ISUSE = "@IsUse";
        private const string PARM_STAT = "@Stat";
        private const string PARM_WEBCOPY = "@WebCopy";
		private const string PARM_SHOWID ="@ShowID";	 
		private const string PARM_EXPANSION ="@expansion";
		#endregion
		#region  方法实现
	 
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public bool Insert(Stat.Model.System model)
		{
			SqlParameter [] parms=SetParmeters(model);
			// A reported count of zero or less becomes false, so the caller sees no difference
			// between "no row written" and a count that was not reported.
			int ret=SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster,CommandType.StoredProcedure,"Stat_SystemInsert",parms);
            return (ret>0);	
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public bool Update(Stat.Model.System model)
		{
			SqlParameter [] parms=SetParmeters(model);
			// Receives the same eleven parameters as Insert, including ID as the last one, so both
			// procedures are sent every settings column.
			int ret=SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster,CommandType.StoredProcedure,"Stat_SystemUpdate",parms);
			return (ret>0);
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public bool Delete(int id)
		{
            // Deletion sends only the key; the return value follows the same more-than-zero rule
            // as Insert.
            SqlParameter parm = new SqlParameter(PARM_ID, SqlDbType.Int);
            parm.Value = id;
			int ret=SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster,CommandType.StoredProcedure,"Stat_SystemDelete",parm);
			return (ret>0);
		}
		#endregion  成员方法

        public IList<Stat.Model.System> Get()
        {
            // A null table or a table with no rows gives an empty list, never null, because
            // GetList starts from a new list.
            DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_SystemLoadAll");
            return GetList(table);
        }

        public IList<Stat.Model.System> Get(int id)
        {
            // Lookup by key still returns a list. A missing ID gives an empty list rather than
            // null.
            SqlParameter parm=new SqlParameter(PARM_ID, SqlDbType.Int);
            parm.Value = id;
            DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_SystemLoadById", parm);
            return GetList(table);
        }
        #region SetParmeters
        /// <summary>
        /// 
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private static SqlParameter[] SetParmeters(Stat.Model.System model)
        {
            // The clamp is written back into the caller's model, so a value of 500 becomes 1000
            // and stays changed after the call, while 2500 is kept.
            model.Deferred = model.Deferred < 1000 ? 1000 : model.Deferred;

            // Appends IpTaskMode, the MD5 flag as "1" or "0", Deferred and then GatherServer, each
            // followed by ‖, to whatever Expansion already holds. GetModel reads them back as the
            // first four ‖-separated fields.
            model.Expansion += model.IpTaskMode + "‖" + (model.IsUserPwdMD5 ? "1" : "0") + "‖" + model.Deferred + "‖";
            model.Expansion += model.GatherServer + "‖";
            // Indexes 0 to 10 must match the order of the array in GetParmeters; reordering either
            // list sends values under the wrong parameter names.
            SqlParameter[] parms = GetParmeters();
            parms[0].Value = model.WebName;
            parms[1].Value = model.WebUrl;
            parms[2].Value = model.WebLogo;
            parms[3].Value = model.WebFoot;
            parms[4].Value = model.IsReg;
            parms[5].Value = model.IsUse;
            parms[6].Value = model.Stat;
            parms[7].Value = model.WebCopy;
            parms[8].Value = model.ShowID;
            parms[9].Value = model.Expansion;
            parms[10].Value = model.ID;
            return parms;

        }

        private static SqlParameter[] GetParmeters()
        {
            // A new array is built on every call, so parameter objects are never shared between
            // two commands.
            SqlParameter[] parms = new SqlParameter[]{        
				  new SqlParameter(PARM_WEBNAME, SqlDbType.NVarChar),
				  new SqlParameter(PARM_WEBURL, SqlDbType.NVarChar),
				  new SqlParameter(PARM_WEBLOGO, SqlDbType.NVarChar),
				  new SqlParameter(PARM_WEBFOOT, SqlDbType.NVarChar),
				  new SqlParameter(PARM_ISREG, SqlDbType.Int),
				  new SqlParameter(PARM_ISUSE, SqlDbType.Int),
                  new SqlParameter(PARM_STAT, SqlDbType.NVarChar),
                  new SqlParameter(PARM_WEBCOPY, SqlDbType.NVarChar),
				  new SqlParameter(PARM_SHOWID, SqlDbType.Int),
				  new SqlParameter(PARM_EXPANSION, SqlDbType.NText),
                  new SqlParameter(PARM_ID, SqlDbType.Int)
			};
            return parms;

        }

        #endregion

        #region GetModel
        /// <summary>
        /// 
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private Stat.Model.System GetModel(DataRow row)
        {
            Stat.Model.System model = new Stat.Model.System();
            if (row != null)
            {
                // A column holding DBNull leaves the model's default value in place. A column
                // missing from the result makes the DataRow indexer throw, except for expansion,
                // which is checked first.
                if (row["ID"] != DBNull.Value)
                {
                    model.ID = Convert.ToInt32(row["ID"]);
                }
                if (row["WebName"] != DBNull.Value)
                {
                    model.WebName =row["WebName"].ToString();
                }
                if (row["WebUrl"] != DBNull.Value)
                {
                    model.WebUrl = row["WebUrl"].ToString();
                }
                if (row["WebLogo"] != DBNull.Value)
                {
                    model.WebLogo = row["WebLogo"].ToString();
                }
                if (row["WebFoot"] != DBNull.Value)
                {
                    model.WebFoot = row["WebFoot"].ToString();
                }
                if (row["IsReg"] != DBNull.Value)
                {
                    model.IsReg = Convert.ToInt32(row["IsReg"]);
                }
                if (row["IsUse"] != DBNull.Value)
                {
                    model.IsUse = Convert.ToInt32(row["IsUse"]);
                }
                if (row["Stat"] != DBNull.Value)
                {
                    model.Stat = row["Stat"].ToString();
                }
                if (row["WebCopy"] != DBNull.Value)
                {
                    model.WebCopy = row["WebCopy"].ToString();
                }
                if (row["ShowID"] != DBNull.Value)
                {
                    model.ShowID = Convert.ToInt32(row["ShowID"]);
                }
                if (row["RegisterNumber"] != DBNull.Value)
                {
                    model.SystemMD5 = row["RegisterNumber"].ToString();
                }
                // The only column whose presence is tested, so result sets without it still load,
                // with the packed properties left at their defaults.
                if (row.Table.Columns.Contains("expansion") && ! Convert.IsDBNull(row["expansion"]))
                {
                    model.Expansion = row["expansion"].ToString();
                    // The padding guarantees at least four parts after Split, so indexes 0 to 3
                    // cannot go out of range. For an empty value the split gives 24 empty strings,
                    // which yield IpTaskMode 0, flag false, Deferred 3000 and an empty
                    // GatherServer.
                    model.Expansion = model.Expansion + "‖‖‖‖‖‖‖‖‖‖‖‖‖‖‖‖‖‖‖‖‖‖‖";
                    string sValue = model.Expansion;
                    string[] obj1 = sValue.Split(new string[] { "‖" }, StringSplitOptions.None);

                    // An empty part maps to 0. A non-numeric part makes Convert.ToInt32 throw a
                    // FormatException.
                    model.IpTaskMode = obj1[0] == "" ? 0 : Convert.ToInt32(obj1[0]);
                    model.IsUserPwdMD5 = obj1[1] == "1";
                    // On read the floor is 2000, higher than the 1000 applied on write, so a
                    // stored 1000 comes back as 2000 and an empty field as 3000.
                    model.Deferred = obj1[2] == "" ? 3000 : Convert.ToDouble(obj1[2]);
                    model.Deferred = model.Deferred < 2000 ? 2000 : model.Deferred;
                    model.GatherServer = obj1[3];
                }
            }

            return model;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        private List<Stat.Model.System> GetList(DataTable table)
        {
            List<Stat.Model.System> list = new List<Stat.Model.System>();
            if (table != null)
            {
                // Rows are mapped in table order, one model per row, and a null table gives an
                // empty list.
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    list.Add(GetModel(table.Rows[i]));
                }
            }

            return list;
        }
        #endregion

        /// <summary>
        /// 今日(网站)
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public int Totali_Active_Website(DateTime dt)
        {
            return 0;
        }

        /// <summary>
        /// 今日(独立IP)
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public int Totali_Active_IP(DateTime dt)
        {
            return 0;
        }

        /// <summary>
        /// 今日(关键词)
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public int Totali_Active_Keyword(DateTime dt)
        {
            return 0;
        }
	}
}
