/*
 * Reads and writes company records through stored procedures on the master connection string.
 * Insert and Update both send the same seven named parameters built by SetSqlParmeter, while
 * Delete sends only the ID. Each of these returns true when a positive affected-row count comes
 * back. Get loads every row, and GetList turns each DataRow into a model through GetModel.
 * GetModel maps the title, Author, content and Source columns onto About, Product, Contacts and
 * Advertise, the same pairing SetSqlParmeter uses when writing.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Stat.DBUtility;
using System.Collections.Generic;
using Stat.Model;

namespace Stat.SQLServerDAL
{
    /// <summary>
    /// 公司信息数据访问类。
    /// </summary>
    internal class Company : Stat.IDAL.ICompany
    {
        #region Add/Update/Delete/Gets
        private const string PARM_ID = "@ID";
        private const string PARM_TITLE = "@title";
        private const string PARM_AUTHOR = "@Author";
        private const string PARM_CONTENT = "@content";
        private const string PARM_SOURCE = "@Source";
        private const string PARM_ISPASS = "@IsPass";
        private const string PARM_ISTOP = "@IsTop";

        /// <summary>
        /// 新增
        /// </summary>
        public Boolean Insert(Stat.Model.Company model)
        {
            SqlParameter[] parameters = SetSqlParmeter(model);
            int effects = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_CompanyInsert", parameters);
            // A zero or negative count from ExecuteNonQuery gives false, so only a reported change
            // counts as success.
            return effects > 0;
        }

        /// <summary>
        /// 更新
        /// </summary>
        public Boolean Update(Stat.Model.Company model)
        {
            SqlParameter[] parameters = SetSqlParmeter(model);
            // Sends the same seven parameters as Insert, ID included, so both procedures receive
            // an identical parameter list.
            int effects = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_CompanyUpdate", parameters);
            return effects > 0;
        }

        /// <summary>
        /// 删除
        /// </summary>
        public Boolean Delete(int id)
        {
            SqlParameter parameter = new SqlParameter(PARM_ID, SqlDbType.Int);
            parameter.Value = id;
            int effects = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_CompanyDelete", parameter);
            return effects > 0;
        }
        /// <summary>
        /// 数据列表
        /// </summary>
        public IList<Stat.Model.Company> Get()
        {
            // No parameters are passed for the load-all call. GetList turns a null table into an
            // empty list, so callers never see null.
            DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_CompanyLoadAll", null);
            return GetList(table);
        }
        /// <summary>
        /// 获取一个实例
        /// </summary>
        private Stat.Model.Company GetModel(DataRow row)
        {
            Stat.Model.Company model = new Stat.Model.Company();
            // A null row yields a default model rather than null. The column indexer is used
            // without a Contains check, so a result set missing any of these columns throws
            // ArgumentException.
            if (row != null)
            {
                // Each column is copied only when it isn't DBNull, and a null column leaves the
                // model's default value in place.
                if (row["ID"] != DBNull.Value)
                {
                    model.ID = Convert.ToInt32(row["ID"]);
                }
                if (row["title"] != DBNull.Value)
                {
                    // The title column fills About, and the next three columns likewise land in
                    // Product, Contacts and Advertise.
                    model.About = row["title"].ToString();
                }
                if (row["Author"] != DBNull.Value)
                {
                    model.Product = row["Author"].ToString();
                }
                if (row["content"] != DBNull.Value)
                {
                    model.Contacts = row["content"].ToString();
                }
                if (row["Source"] != DBNull.Value)
                {
                    model.Advertise = row["Source"].ToString();
                }
                if (row["IsPass"] != DBNull.Value)
                {
                    model.IsPass = Convert.ToInt32(row["IsPass"]);
                }
                if (row["IsTop"] != DBNull.Value)
                {
                    model.IsTop = Convert.ToInt32(row["IsTop"]);
                }
                if (row["AddTime"] != DBNull.Value)
                {
                    // AddTime is read here but is not among the parameters that SetSqlParmeter
                    // sends.
                    model.AddTime = Convert.ToDateTime(row["AddTime"]);
                }
            }
            return model;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        private IList<Stat.Model.Company> GetList(DataTable table)
        {
            List<Stat.Model.Company> list = new List<Stat.Model.Company>();
            if (table != null)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    list.Add(GetModel(table.Rows[i]));
                }
            }
            return list;
        }
        /// <summary>
        /// 设置存储过程参数
        /// </summary>
        private static SqlParameter[] SetSqlParmeter(Stat.Model.Company model)
        {
            // A new parameter array is created on every call, so separate calls never share
            // SqlParameter instances.
            SqlParameter[] parameters = GetSqlParmeter();
            parameters[0].Value = model.ID;
            // A null string becomes DBNull.Value so that SQL NULL is sent. The object cast lets
            // the ?? operator mix a string with DBNull.
            parameters[1].Value = (object)model.About ?? DBNull.Value;
            parameters[2].Value = (object)model.Product ?? DBNull.Value;
            parameters[3].Value = (object)model.Contacts ?? DBNull.Value;
            parameters[4].Value = (object)model.Advertise ?? DBNull.Value;
            parameters[5].Value = model.IsPass;
            parameters[6].Value = model.IsTop;
            return parameters;
        }

        /// <summary>
        /// 获取存储过程参数
        /// </summary>
        private static SqlParameter[] GetSqlParmeter()
        {
            // Order matters here because SetSqlParmeter fills values by index from 0 to 6. Adding
            // or reordering an entry must be mirrored there.
            SqlParameter[] parameters ={
								new SqlParameter(PARM_ID,SqlDbType.Int),
								new SqlParameter(PARM_TITLE,SqlDbType.NVarChar),
								new SqlParameter(PARM_AUTHOR,SqlDbType.NVarChar),
								new SqlParameter(PARM_CONTENT,SqlDbType.NVarChar),
								new SqlParameter(PARM_SOURCE,SqlDbType.NVarChar),
								new SqlParameter(PARM_ISPASS,SqlDbType.Int),
								new SqlParameter(PARM_ISTOP,SqlDbType.Int)};
            return parameters;
        }
        #endregion
    }
}
