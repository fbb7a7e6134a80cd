/*
 * Reads and writes user accounts through stored procedures on the master connection and turns
 * result rows into Stat.Model.Users objects. Add, Edit, EditPWD and EditPower all send the same
 * eight parameters, built by SetParmeters over the array from GetParmeters, so these calls differ
 * only in the procedure name. Single-user lookups map the first returned row through GetModel and
 * return null when the table is empty. The paged Get builds a filter string, hands it to
 * JPageIndex.ProGetList and maps the rows through GetList. The count methods read an integer
 * output parameter and fall back to 0.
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
	/// 数据访问类:Users
	/// </summary>
	internal class Users:IUsers
	{
		#region  SQLParmName常量	
		private const string PARM_USERID ="@UserId";
		private const string PARM_USERNAME ="@UserName";
		private const string PARM_USERPWD ="@UserPwd";
		private const string PARM_USERSTATE ="@UserState";
		private const string PARM_USERGROUP ="@UserGroup";
        private const string PARM_USERPOWER = "@UserPower";
		private const string PARM_USEREMAIL ="@UserEmail";
		private const string PARM_USERQQ ="@UserQQ";
		#endregion

        public Stat.Model.Users GetUserInfo(int userid)
        {
            // This lookup passes the ID under @uid, not PARM_USERID.
            SqlParameter parm = new SqlParameter("@uid", SqlDbType.Int);
            parm.Value = userid;
            DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_UserLoadByUserId", parm);
            // Only row 0 is used; any further rows returned are ignored.
            if (table != null && table.Rows.Count > 0)
            {
                return GetModel(table.Rows[0]);
            }
            return null;
        }

        public DataTable GetList(string key)
        {
            // Returns the raw DataTable without mapping it to models, so callers read the columns
            // themselves.
            SqlParameter parm = new SqlParameter("@key", SqlDbType.NVarChar);
            parm.Value = key;
            return SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_UsersLoadByKey", parm);
        }
        /// <summary>
        /// 增加一个数据
        /// </summary>
        public bool Add(Stat.Model.Users model)
		{
			SqlParameter [] parms=SetParmeters(model);
			// The success rule is the same as in the other writes: more than zero affected rows.
			int ret=SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster,CommandType.StoredProcedure,"Stat_UserInsert",parms);
			return (ret>0);	
		}

		public int GetTotalitUser()
		{
            SqlParameter parm = new SqlParameter("@uCount", SqlDbType.Int);
            // The count comes back through this output parameter, not a result set.
            // ExecuteReturnParmeter hands back its value as an object.
            parm.Direction = ParameterDirection.Output;
			object ret=SqlHelper.ExecuteReturnParmeter(SqlHelper.ConnectionStringMaster,CommandType.StoredProcedure,"Stat_UserLoadCount",parm);
			if(ret!=null)
			{
				int i;
				// TryParse leaves i at 0 when the text is not an integer, so a bad value and a
				// zero count both return 0.
				int.TryParse(ret.ToString(),out i);
				return i;
			}
			return 0;	
		}

        /// <summary>
        /// 
        /// </summary>
        /// <param name="uName"></param>
        /// <returns></returns>
        public int CheckUserName(string uName)
        {
            SqlParameter[] parms = new SqlParameter[] { 
                new SqlParameter("@uCount", SqlDbType.Int),
                new SqlParameter(PARM_USERNAME, SqlDbType.NVarChar)
            };
            // Element 0 is the output count and element 1 the name; the method returns the integer
            // the procedure writes to @uCount, or 0 when it is null or not a number.
            parms[0].Direction = ParameterDirection.Output;
            parms[1].Value = uName;
            object ret = SqlHelper.ExecuteReturnParmeter(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_UserCheckUserName", parms);
            if (ret != null)
            {
                int i;
                int.TryParse(ret.ToString(), out i);
                return i;
            }
            return 0;	
        }
		/// <summary>
		/// 用户更新
		/// </summary>
		public bool Edit(Stat.Model.Users model)
		{
			SqlParameter [] parms=SetParmeters(model);
            int ret = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_UserUpdate", parms);
			return (ret>0);	
		}


        /// <summary>
        /// 用户修改密码
        /// </summary>
        /// <param name="model"></param>
        public bool EditPWD(Stat.Model.Users model)
        {
            // The whole parameter set is sent even for a password change, so the model needs its
            // other fields filled as well.
            SqlParameter[] parms = SetParmeters(model);
            int ret = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_UserUpdateUserPwd", parms);
            return (ret > 0);	
        }
		/// <summary>
		/// 用户删除
		/// </summary>
		/// <param name="Userid"></param>
		public bool Delete(string Userid)
		{
            // The string ID is passed as the value of an Int parameter, and ADO.NET converts it
            // when the command runs.
            SqlParameter parm = new SqlParameter("@UserId", SqlDbType.Int);
            parm.Value = Userid;
            int ret = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_UserDelete", parm);
			return (ret>0);	
		}

        /// <summary>
        /// 
        /// </summary>
        /// <param name="userName"></param>
        /// <returns></returns>
        public Stat.Model.Users Get(string userName)
        {
            SqlParameter parm = new SqlParameter(PARM_USERNAME, SqlDbType.NVarChar);
            parm.Value = userName;
            DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_UserLoadByUserName", parm);
            // Same first-row rule as GetUserInfo: null when no row matches the name.
            if (table != null && table.Rows.Count > 0)
            {
                Stat.Model.Users model = GetModel(table.Rows[0]);
                return model;
            }
            return null;
        }

       /// <summary>
        /// 用户更新权限
       /// </summary>
       /// <param name="model"></param>
        public bool EditPower(Stat.Model.Users model)
        {
            // Also sends the full eight-parameter set, with a null UserPower sent as an empty
            // string.
            SqlParameter[] parms = SetParmeters(model);
            int ret = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_UserUpdateUserPower", parms);
            return (ret > 0);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="usersModel"></param>
        /// <param name="pageInfo"></param>
        /// <returns></returns>
        public System.Collections.Generic.IList<Stat.Model.Users> Get(Stat.Model.Users usersModel, ref Stat.Model.PageInfo pageInfo)
        {
            string proName = "Stat_Users";
            string pFiles = "*";
            // The group filter is always applied. A UserId greater than 0 narrows the result
            // further, and 0 or less means any user.
            string condition = "UserGroup=" + usersModel.UserGroup;
            if (usersModel.UserId > 0)
            {
                condition += " and UserId = " + usersModel.UserId;
            }
            string search = "";
            if (usersModel.UserName != null && usersModel.UserName.Length > 0)
            {
                // Each search term is joined with a leading " or ", and single quotes are doubled
                // so a name like O'Neil stays inside the SQL literal.
                search += " or UserName like '%" + usersModel.UserName.Replace("'", "''") + "%'";
            }
            if (usersModel.UserQQ != null && usersModel.UserQQ.Length > 0)
            {
                search += " or UserQQ like '%" + usersModel.UserQQ.Replace("'", "''") + "%'";
            }
            if (usersModel.UserEmail != null && usersModel.UserEmail.Length > 0)
            {
                search += " or UserEmail like '%" + usersModel.UserEmail.Replace("'", "''") + "%'";
            }
            if (search.Length > 0)
            {
                // Substring(4) strips the first four characters, " or ". For example, a name "a"
                // and a QQ "1" in group 2 give UserGroup=2 and (UserName like '%a%' or UserQQ like
                // '%1%').
                condition += " and (" + search.Substring(4) + ")";
            }

            string order = "UserId";
            int recordCount = 0;
            // Sorting is by UserId in the direction given by pageInfo.SortType. The total row
            // count across all pages comes back through recordCount, not through the table.
            DataTable table = JPageIndex.ProGetList.GetFromDataTable(proName, pFiles, condition, order, pageInfo.SortType,
            pageInfo.PageSize, pageInfo.PageIndex, ref recordCount, "Stat_PageIndex", SqlHelper.ConnectionStringMaster);
            // The total is written back through the ref argument so the caller can compute the
            // page count.
            pageInfo.RecordCount = recordCount;
            return GetList(table);
        }
        #region SetParmeters
        /// <summary>
        /// 
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private static SqlParameter[] SetParmeters(Stat.Model.Users model)
        {
            SqlParameter[] parms = GetParmeters();
            parms[0].Value = model.UserName;
            parms[1].Value = model.UserPwd;
            parms[2].Value = model.UserState;
            parms[3].Value = model.UserGroup;
            // Null email, QQ and power are sent as empty strings; UserName and UserPwd are passed
            // as they are.
            parms[4].Value = model.UserEmail ?? "";
            parms[5].Value = model.UserQQ ?? "";
            parms[6].Value = model.UserId;
            parms[7].Value = model.UserPower ?? "";
            return parms;

        }
        private static SqlParameter[] GetParmeters()
        {
            // The order here fixes the indexes used in SetParmeters: name, password, state, group,
            // email, QQ, ID, power.
            SqlParameter[] parms = new SqlParameter[]{        
				  new SqlParameter(PARM_USERNAME, SqlDbType.NVarChar),
				  new SqlParameter(PARM_USERPWD, SqlDbType.NVarChar),
				  new SqlParameter(PARM_USERSTATE, SqlDbType.TinyInt),
				  new SqlParameter(PARM_USERGROUP, SqlDbType.TinyInt),
				  new SqlParameter(PARM_USEREMAIL, SqlDbType.NVarChar),
				  new SqlParameter(PARM_USERQQ, SqlDbType.NVarChar),
				  new SqlParameter(PARM_USERID, SqlDbType.Int),
                  new SqlParameter(PARM_USERPOWER, SqlDbType.NVarChar)
				 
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
        private Stat.Model.Users GetModel(DataRow row)
        {
            Stat.Model.Users model = new Stat.Model.Users();
            if (row != null)
            {
                // As in the Systems mapper, a DBNull column leaves the default value. Every column
                // read here must exist in the result, or the DataRow indexer throws.
                if (row["UserId"] != DBNull.Value)
                {
                    model.UserId = Convert.ToInt32(row["UserId"]);
                }
                if (row["UserName"] != DBNull.Value)
                {
                    model.UserName = row["UserName"].ToString();
                }
                if (row["UserPwd"] != DBNull.Value)
                {
                    model.UserPwd = row["UserPwd"].ToString();
                }
                if (row["UserPower"] != DBNull.Value)
                {
                    model.UserPower = row["UserPower"].ToString();
                }

                if (row["UserEmail"] != DBNull.Value)
                {
                    model.UserEmail = row["UserEmail"].ToString();
                }


                if (row["UserState"] != DBNull.Value)
                {
                    model.UserState = Convert.ToInt32(row["UserState"]);
                }
                if (row["UserGroup"] != DBNull.Value)
                {
                    model.UserGroup = Convert.ToInt32(row["UserGroup"]);
                }
                if (row["UserQQ"] != DBNull.Value)
                {
                    model.UserQQ = row["UserQQ"].ToString();
                }

                if (row["UserEmail"] != DBNull.Value)
                {
                    model.UserEmail = row["UserEmail"].ToString();
                }

                // AddTime and SystemID are only read from rows; SetParmeters never sends them.
                if (row["AddTime"] != DBNull.Value)
                {
                    model.AddTime = Convert.ToDateTime(row["AddTime"]);
                }

                if (row["SystemID"] != DBNull.Value)
                {
                    model.SystemID = Convert.ToInt32(row["SystemID"]);
                }
            }
            return model;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        private IList<Stat.Model.Users> GetList(DataTable table)
        {
            List<Stat.Model.Users> list = new List<Stat.Model.Users>();
            if (table != null)
            {
                // A null table yields an empty list, so the paged Get never returns null.
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    list.Add(GetModel(table.Rows[i]));
                }
            }
            return list;
        }
        #endregion
	}
}
