/*
 * Stores and queries message records through stored procedures on the master connection, plus one
 * paged search that builds its own WHERE clause. Insert and Update share the seven named
 * parameters that SetParmeters fills over GetParmeters. Delete and the single-id lookup send only
 * @id, and the two filtered lookups pair @Num with an IsPass or IsTop value. Every read passes its
 * DataTable through GetList and GetModel. The paged Get also writes the total matching row count
 * back into the caller's PageInfo.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Stat.DBUtility;
using JPageIndex;
using System.Collections.Generic;
using Stat.Model;

namespace Stat.SQLServerDAL
{
	/// <summary>
	/// 数据访问类:ComMessage
	/// </summary>
    internal class Message : Stat.IDAL.IMessage
    {
        #region 构造函数
        public Message()
        { }
        #endregion

        #region  BasicMethod

        #region  ExtensionMethod
        /// <summary>
        /// 获取一个实例
        /// </summary>
        private Stat.Model.Message GetModel(DataRow row)
        {
            // A null row returns an empty model instead of null. Missing columns throw from the
            // indexer, because no Contains check is made.
            Stat.Model.Message model = new Stat.Model.Message();
            if (row != null)
            {
                // Each column is copied only when it is not DBNull, so a null column leaves the
                // model's default in place.
                if (row["ID"] != DBNull.Value)
                {
                    model.ID = Convert.ToInt32(row["ID"]);
                }
                if (row["title"] != DBNull.Value)
                {
                    model.title = row["title"].ToString();
                }
                if (row["Author"] != DBNull.Value)
                {
                    model.Author = row["Author"].ToString();
                }
                if (row["content"] != DBNull.Value)
                {
                    model.content = row["content"].ToString();
                }
                if (row["Source"] != DBNull.Value)
                {
                    model.Source = row["Source"].ToString();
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
                    model.AddTime = Convert.ToDateTime(row["AddTime"]);
                }
            }
            return model;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        private IList<Stat.Model.Message> GetList(DataTable table)
        {
            // Always returns a list, which is empty when the table is null or has no rows.
            List<Stat.Model.Message> list = new List<Stat.Model.Message>();
            if (table != null)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    list.Add(GetModel(table.Rows[i]));
                }
            }
            return list;
        }
        #endregion

        #region Add/Update/Delete/Gets
        private const string PARM_ID = "@id";
        private const string PARM_TITLE = "@title";
        private const string PARM_AUTHOR = "@Author";
        private const string PARM_CONTENT = "@content";
        private const string PARM_SOURCE = "@Source";
        private const string PARM_ISPASS = "@IsPass";
        private const string PARM_ISTOP = "@IsTop";
        private const string PARM_NUM = "@Num";

        /// <summary>
        /// 新增
        /// </summary>
        public Boolean Insert(Stat.Model.Message model)
        {
            SqlParameter[] parameters = SetParmeters(model);
            int effects = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_MessageInsert", parameters);
            // Returns true only when at least one affected row is reported.
            return effects > 0;
        }

        /// <summary>
        /// 更新
        /// </summary>
        public Boolean Update(Stat.Model.Message model)
        {
            SqlParameter[] parameters = SetParmeters(model);
            int effects = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_MessageUpdate", parameters);
            return effects > 0;
        }

        /// <summary>
        /// 删除
        /// </summary>
        public Boolean Delete(int id)
        {
            SqlParameter parameter = new SqlParameter(PARM_ID, SqlDbType.Int);
            parameter.Value = id;
            int effects = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_MessageDelete", parameter);
            return effects > 0;
        }
        /// <summary>
        /// 数据列表
        /// </summary>
        public IList<Stat.Model.Message> Get()
        {
            DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_MessageLoadAll", null);
            return GetList(table);
        }

        /// <summary>
        /// 数据列表
        /// </summary>
        public IList<Stat.Model.Message> Get(int id)
        {
            // Returns a list rather than a single model even though it filters by one id, so
            // callers must handle zero or more entries.
            SqlParameter parameter = new SqlParameter(PARM_ID, SqlDbType.Int);
            parameter.Value = id;
            DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_MessageLoadById", parameter);
            return GetList(table);
        }

        /// <summary>
        /// 数据列表
        /// </summary>
        public IList<Stat.Model.Message> Get(int Sum, int IsPass)
        {
            // The method's Sum argument is sent as @Num, alongside the IsPass value.
            SqlParameter[] parameter ={
								new SqlParameter(PARM_NUM,SqlDbType.Int),
								new SqlParameter(PARM_ISPASS,SqlDbType.Int)};
            parameter[0].Value = Sum;
            parameter[1].Value = IsPass;
            DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_MessageLoadByIspass", parameter);
            return GetList(table);
        }

        /// <summary>
        /// 获取置顶定义的消息
        /// </summary>
        public IList<Stat.Model.Message> GetTop1(int Num, int IsTop)
        {
            // Same shape as the IsPass overload, but filtering on IsTop instead.
            SqlParameter[] parameter ={
								new SqlParameter(PARM_NUM,SqlDbType.Int),
								new SqlParameter(PARM_ISTOP,SqlDbType.Int)};
            parameter[0].Value = Num;
            parameter[1].Value = IsTop;
            DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_MessageLoadByIstop", parameter);
            return GetList(table);
        }

        /// <summary>
        /// 设置存储过程参数
        /// </summary>
        private static SqlParameter[] SetParmeters(Stat.Model.Message model)
        {
            SqlParameter[] parameters = GetParmeters();
            // Values are assigned by index, so they must follow the order GetParmeters creates:
            // title, Author, content, Source, IsPass, IsTop and finally ID.
            parameters[0].Value = model.title;
            // Author and Source turn null into an empty string, while title and content are passed
            // through unchanged.
            parameters[1].Value = model.Author ?? "";//不允许为NULL
            parameters[2].Value = model.content;
            parameters[3].Value = model.Source ?? "";
            parameters[4].Value = model.IsPass;
            parameters[5].Value = model.IsTop;
            parameters[6].Value = model.ID;
            return parameters;
        }
        /// <summary>
        /// 获取参数实例
        /// </summary>
        private static SqlParameter[] GetParmeters()
        {
            // ID comes last here, whereas Company puts it first. For stored procedures, SqlClient
            // matches parameters by name, so the position only has to agree with SetParmeters.
            SqlParameter[] parameters ={
								new SqlParameter(PARM_TITLE,SqlDbType.NVarChar),
								new SqlParameter(PARM_AUTHOR,SqlDbType.NVarChar),
								new SqlParameter(PARM_CONTENT,SqlDbType.NVarChar),
								new SqlParameter(PARM_SOURCE,SqlDbType.NVarChar),
								new SqlParameter(PARM_ISPASS,SqlDbType.Int),
								new SqlParameter(PARM_ISTOP,SqlDbType.Int),
                                new SqlParameter(PARM_ID,SqlDbType.Int)};
            return parameters;
        }
        #endregion

        #region  分页扩展方法

        public IList<Stat.Model.Message> Get(Stat.Model.Message messageModel, ref PageInfo pageModel)
        {
            // Starting from 1=1 lets every later condition be appended with " and " without
            // tracking which one comes first. For example, ID 5 with title ab'c gives: 1=1 and
            // id=5 and title like '%ab''c%'.
            string strWhere = "1=1";
            // An ID of zero or less adds no id filter.
            if (messageModel.ID > 0)
            {
                strWhere = strWhere + " and id=" + messageModel.ID;
            }
            if (messageModel.title != null && messageModel.title.Length > 0)
            {
                // Single quotes are doubled so the text stays inside the SQL string literal. The
                // value then matches anywhere within the title.
                strWhere = strWhere + " and title like '%" + messageModel.title.Replace("'", "''") + "%'";
            }
            if (messageModel.Author != null && messageModel.Author.Length > 0)
            {
                strWhere = strWhere + " and Author like '%" + messageModel.Author.Replace("'", "''") + "%'";
            }

            // Zero means no filter, so this search cannot select rows where IsPass is 0. IsTop
            // below works the same way.
            if (messageModel.IsPass != 0)
            {
                strWhere = strWhere + " and IsPass=" + messageModel.IsPass;
            }
            if (messageModel.IsTop != 0)
            {
                strWhere = strWhere + " and IsTop=" + messageModel.IsTop;
            }

            // totalCount is filled through ref by GetFromDataTable and then copied into
            // pageModel.RecordCount.
            int totalCount = 0;
            // Passes the Stat_Message table, all columns, the built filter and the column name Id.
            // It then passes the caller's sort type, page size and page index, the Stat_PageIndex
            // name and the master connection string.
            IList<Stat.Model.Message> list = GetList(ProGetList.GetFromDataTable("Stat_Message", "*", strWhere, "Id", pageModel.SortType, pageModel.PageSize, pageModel.PageIndex, ref totalCount, "Stat_PageIndex", SqlHelper.ConnectionStringMaster));
            pageModel.RecordCount = totalCount;
            return list;
        }

        #endregion
















        #endregion  ExtensionMethod
    }
}
