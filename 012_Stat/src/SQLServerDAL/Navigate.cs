/*
 * Stores and reads Navigate records in the master database through stored procedures. Insert and
 * Update send the same seven typed parameters. GetSqlParmeter creates those parameters and
 * SetSqlParmeter fills them from the model by position. Delete and the single-key load send only
 * @id. Every read passes its DataTable through GetList, which maps each row with GetModel. Each
 * write reports success as a positive count from SqlHelper.ExecuteNonQuery.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Stat.DBUtility;
using Stat.IDAL;

namespace Stat.SQLServerDAL
{
    internal class Navigate : INavigate
    {
        #region 一般参数名
        private const string PARM_ID = "@id";
        private const string PARM_TITLE = "@title";
        private const string PARM_AUTHOR = "@Author";
        private const string PARM_CONTENT = "@content";
        private const string PARM_SOURCE = "@Source";
        private const string PARM_ISPASS = "@IsPass";
        private const string PARM_ISTOP = "@IsTop";
        private const string PARM_SUM = "@Sum";

        #endregion

        #region INavigate 成员

        public bool Insert(Model.Navigate model)
        {
            SqlParameter[] parameters = SetSqlParmeter(model);

            // Zero or a negative count from the helper gives false. Exceptions from the helper are
            // not caught here.
            int i = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, System.Data.CommandType.StoredProcedure, "Stat_NavigateInsert", parameters);
            return i > 0;
        }

        public bool Update(Model.Navigate model)
        {
            // Sends the same seven parameters as Insert, model.ID included, and only the procedure
            // name differs.
            SqlParameter[] parameters = SetSqlParmeter(model);

            int i = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, System.Data.CommandType.StoredProcedure, "Stat_NavigateUpdate", parameters);
            return i > 0;
        }

        public bool Delete(int id)
        {
            // Only the id is sent. The result is true when the helper reports a positive count.
            SqlParameter para = new SqlParameter(PARM_ID, System.Data.SqlDbType.Int);
            para.Value = id;

            int i = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_NavigateDelete", para);
            return i > 0;
        }

        public IList<Model.Navigate> Get()
        {
            // With no parameters every row comes back. An empty result yields an empty list, never
            // null.
            DataTable dataTable = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_NavigateLoadAll");

            return GetList(dataTable);
        }

        /// <summary>
        /// Returns a list even though it looks up a single id, so callers must handle zero or
        /// several entries.
        /// </summary>
        public IList<Model.Navigate> Get(int id)
        {

            SqlParameter para = new SqlParameter(PARM_ID, System.Data.SqlDbType.Int);
            para.Value = id;

            DataTable dataTable = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, System.Data.CommandType.StoredProcedure, "Stat_NavigateLoadById", para);

            return GetList(dataTable);
        }

        public IList<Model.Navigate> Get(int Sum, int IsPass)
        {
            // Both values are sent as Int, so IsPass is passed as a number and not as a bool.
            SqlParameter[] paras = new[]{
			        new SqlParameter(PARM_SUM,SqlDbType.Int), 
			        new SqlParameter(PARM_ISPASS,SqlDbType.Int) 
			    };
            paras[0].Value = Sum;
            paras[1].Value = IsPass;

            DataTable dataTable = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, System.Data.CommandType.StoredProcedure, "Stat_NavigateLoadByIsPass", paras);

            return GetList(dataTable);
        }

        public IList<Model.Navigate> GetTop1(int Num, int IsTop)
        {
            // Num goes out under the @Sum name. The procedure must therefore declare @Sum, not
            // @Num.
            SqlParameter[] paras = new[]{
			        new SqlParameter(PARM_SUM,SqlDbType.Int), 
			        new SqlParameter(PARM_ISTOP,SqlDbType.Int) 
			    };
            paras[0].Value = Num;
            paras[1].Value = IsTop;

            DataTable dataTable = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, System.Data.CommandType.StoredProcedure, "Stat_NavigateLoadByIstop", paras);

            return GetList(dataTable);
        }

        #endregion

        #region 由数据行行构建实体对象公用函数
        /// <summary>
        /// 由数据行行构建实体对象公用函数
        /// </summary>
        /// <param name="row">数据行</param>
        /// <returns>实体对象</returns>
        private Model.Navigate GetModel(DataRow row)
        {
            // A null row still yields a model, with every property left at its default.
            Model.Navigate model = new Model.Navigate();
            if (row != null)
            {
                // Each column is checked for DBNull so that a database NULL leaves the property at
                // its default. A column missing from the result makes the DataRow indexer throw
                // ArgumentException.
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

                // AddTime is only read here. The parameter set used for Insert and Update carries
                // no time value.
                if (row["AddTime"] != DBNull.Value)
                    model.AddTime = Convert.ToDateTime(row["AddTime"]);
            }

            return model;
        }
        /// <summary>
        /// 由数据表构建实体列表
        /// </summary>
        /// <param name="table">数据表</param>
        /// <returns>实体列表</returns>
        private List<Model.Navigate> GetList(DataTable table)
        {
            List<Model.Navigate> list = new List<Model.Navigate>();

            if (table != null)
            {
                // Rows are mapped in table order, so the list keeps the order the procedure
                // returned.
                for (var i = 0; i < table.Rows.Count; i++)
                {
                    list.Add(GetModel(table.Rows[i]));
                }
            }
            return list;
        } 
        #endregion

        #region 构建通用参数列表

        private static SqlParameter[] GetSqlParmeter()
        {
            // The order here fixes the indexes SetSqlParmeter writes to: 0 id, 1 title, 2 Author,
            // 3 content, 4 Source, 5 IsPass, 6 IsTop.
            SqlParameter[] parameters = {
				           new SqlParameter(PARM_ID,SqlDbType.Int),
					       new SqlParameter(PARM_TITLE,SqlDbType.NVarChar),
					       new SqlParameter(PARM_AUTHOR,SqlDbType.NVarChar),
					       new SqlParameter(PARM_CONTENT,SqlDbType.NVarChar),
					       new SqlParameter(PARM_SOURCE,SqlDbType.NVarChar),
                           new SqlParameter(PARM_ISPASS,SqlDbType.Int),
                           new SqlParameter(PARM_ISTOP,SqlDbType.Int) 
			};
            return parameters;
        }

        /// <summary>
        /// 根据模型生成可用参数
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private static SqlParameter[] SetSqlParmeter(Model.Navigate model)
        {
            // Each call gets fresh SqlParameter objects. A SqlParameter can belong to only one
            // command's collection at a time.
            SqlParameter[] parameters = GetSqlParmeter();
            parameters[0].Value = model.ID;
            // A null string leaves Value null. ADO.NET does not send a null Value as DBNull.
            parameters[1].Value = model.title;
            parameters[2].Value = model.Author;
            parameters[3].Value = model.content;
            parameters[4].Value = model.Source;
            parameters[5].Value = model.IsPass;
            parameters[6].Value = model.IsTop;
            return parameters;
        }
        #endregion
    }
}
