/*
 * Data access for notices: stored procedures insert, update, delete and load notices, and a paged
 * search builds a WHERE fragment for the shared paging helper. Insert and Update share
 * SetParmeters, which fills the seven parameters that GetParmeters creates, by fixed index. Every
 * read goes through GetList, which turns each DataTable row into a notice model via GetModel. All
 * calls use SqlHelper.ConnectionStringMaster.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;
using JPageIndex;
using Stat.DBUtility;
using Stat.IDAL;
using Stat.Model;

namespace Stat.SQLServerDAL
{
    internal class Notify : INotify
    {
       
        private const string PARM_ID = "@id";
        private const string PARM_TITLE = "@title";
        private const string PARM_AUTHOR = "@Author";
        private const string PARM_CONTENT = "@content";
        private const string PARM_SOURCE = "@Source";
        private const string PARM_ISPASS = "@IsPass";
        private const string PARM_ISTOP = "@IsTop";
        private const string PARM_NUM = "@Num";
        #region 内部实现
        /// <summary>
        /// 读取数据内部实现
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private Stat.Model.Notify GetModel(DataRow row)
        {
            // A null row yields an empty model instead of throwing. Columns are indexed directly,
            // so the row's table must contain ID, title, Author, content, Source, IsPass, IsTop
            // and AddTime, or the indexer throws ArgumentException. A DBNull value leaves the
            // property at its default.
            Stat.Model.Notify Notify_user = new Stat.Model.Notify();
            if (row!=null)
            {
                if (row["ID"] != DBNull.Value)
                {
                    Notify_user.ID = Convert.ToInt32(row["ID"]);
                }
                if (row["title"] != DBNull.Value)
                {
                    Notify_user.title = row["title"].ToString();
                }
                if (row["Author"] != DBNull.Value)
                {
                    Notify_user.Author = row["Author"].ToString();
                }
                if (row["content"] != DBNull.Value)
                {
                    Notify_user.content = row["content"].ToString();
                }
                if (row["Source"] != DBNull.Value)
                {
                    Notify_user.Source = row["Source"].ToString();
                }
                if (row["IsPass"] != DBNull.Value)
                {
                    Notify_user.IsPass = Convert.ToInt32(row["IsPass"]);
                }
                if (row["IsTop"] != DBNull.Value)
                {
                    Notify_user.IsTop = Convert.ToInt32(row["IsTop"]);
                }
                if (row["AddTime"] != DBNull.Value)
                {
                    Notify_user.AddTime = Convert.ToDateTime(row["AddTime"]);
                }
            }
           
            return Notify_user;
        }
        private List<Stat.Model.Notify> GetList(DataTable table)
        {
            // Returns an empty list, not null, when table is null; otherwise rows map one to one,
            // in order.
            List<Stat.Model.Notify> list = new List<Stat.Model.Notify>();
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
        #region 添加、修改、删除
        /// <summary>
        /// 插入通知信息。
        /// </summary>
        /// <param name="model">Notify 通知对象实体。</param>
        /// <returns></returns>
        public bool Insert(Stat.Model.Notify model)
        {
            // Sends all seven parameters, including @id, so the insert procedure receives model.ID
            // as well. The result is true only when the reported count is above zero, so a count
            // of zero or a negative count gives false.
            SqlParameter[] parameters = SetParmeters(model);
            int result = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_NotifyInsert", parameters);
            return result > 0;
        }
        /// <summary>
        /// 更新通知信息。
        /// </summary>
        /// <param name="model">Notify 通知对象实体。</param>
        /// <returns></returns>
        public bool Update(Stat.Model.Notify model)
        {
            // model.ID is sent as @id alongside the new values; the result is false when the
            // reported count is not above zero.
            SqlParameter[] parameters = SetParmeters(model);
            int result = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_NotifyUpdate", parameters);
            return result > 0;
        }

        /// <summary>
        /// 删除通知信息。 
        /// </summary>
        /// <param name="id">通知编号。</param>
        /// <returns></returns>
        public bool Delete(int id)
        {
            // Only @id is sent; the result is true when the reported count is above zero.
            SqlParameter parm = new SqlParameter(PARM_ID, SqlDbType.Int);
            parm.Value = id;
            int result = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster
                , CommandType.StoredProcedure, "Stat_NotifyDelete", parm);
            return result > 0;
        }
        #endregion
        #region 查询
        /// <summary>
        /// 查询出所有信息
        /// </summary>
        /// <returns></returns>
        public IList<Stat.Model.Notify> Get()
        {
            // Casting null to SqlParameter[] picks the array overload for the null argument, and
            // no parameters are sent.
            return GetList(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_NotifyLoadAll", (SqlParameter[])null));
        }
        /// <summary>
        /// 查询出指定Id的信息
        /// </summary>
        /// <returns></returns>
        public IList<Stat.Model.Notify> Get(int id)
        {
            // Returns a list even for a single id, so no matching row gives an empty list rather
            // than null.
            SqlParameter parm = new SqlParameter(PARM_ID, SqlDbType.Int);
            parm.Value = id;
            return GetList(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster
                , CommandType.StoredProcedure, "Stat_NotifyLoadById", parm));
        }
        /// <summary>
        /// 查询出指定条数的信息指定是否审核
        /// </summary>
        /// <returns></returns>
        public IList<Stat.Model.Notify> Get(int Sum, int IsPass)
        {
            SqlParameter[] parm = new SqlParameter[]
            {
                new SqlParameter(PARM_NUM,SqlDbType.Int),
                new SqlParameter(PARM_ISPASS,SqlDbType.Int)
                
            };

            // The Sum argument is sent as @Num, and IsPass is passed as given, with no mapping of
            // its value.
            parm[0].Value = Sum;
            parm[1].Value = IsPass;

            return GetList(SqlHelper.ExecuteDataTable(
                SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_NotifyLoadByIsPass", parm));
        }
        /// <summary>
        /// 查询出指定条数的置顶信息
        /// </summary>
        /// <returns></returns>
        public IList<Stat.Model.Notify> GetTop1(int Num, int IsTop)
        {
            SqlParameter[] parm = new SqlParameter[]
            {
                new SqlParameter(PARM_NUM,SqlDbType.Int),
                new SqlParameter(PARM_ISTOP,SqlDbType.Int)
                
            };

            parm[0].Value = Num;
            parm[1].Value = IsTop;

            return GetList(SqlHelper.ExecuteDataTable(
                SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_NotifyLoadByIstop", parm));
        }
        #endregion
        #region 内部实现
        private static SqlParameter[] SetParmeters(Stat.Model.Notify model)
        {
            // These indexes must follow GetParmeters' order: title, Author, content, Source,
            // IsPass, IsTop, ID. Reordering one list without the other sends values under the
            // wrong names.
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
            // A new array is built on every call, so parameter objects are never shared between
            // commands.
            SqlParameter[] parms =
                {
                    new SqlParameter(PARM_TITLE,SqlDbType.NVarChar)
                   ,new SqlParameter(PARM_AUTHOR,SqlDbType.NVarChar)
                   ,new SqlParameter(PARM_CONTENT,SqlDbType.NVarChar)
                   ,new SqlParameter(PARM_SOURCE,SqlDbType.NVarChar)
                   ,new SqlParameter(PARM_ISPASS,SqlDbType.Int)
                   ,new SqlParameter(PARM_ISTOP,SqlDbType.Int)
                   ,new SqlParameter(PARM_ID,SqlDbType.Int)
                
                };
            return parms;
        }
        #endregion
        #region 分页
        /// <summary>
        /// 分页查询信息
        /// </summary>
        /// <returns></returns>
        public IList<Stat.Model.Notify> Get(Stat.Model.Notify notieModel,ref PageInfo pageModel)
        {
            // Starts from 1=1 so every filter can be appended with a leading "and". ID filters
            // only when above 0, and IsPass and IsTop only when not 0. Example: ID 5 and Author li
            // give 1=1 and id=5 and Author like '%li%'.
            string condition = "1=1";
            if (notieModel.ID>0)
                condition +=" and id="+notieModel.ID;
            // Single quotes are doubled so that a quote inside the text stays within the LIKE
            // literal; e.g. O'Neil becomes '%O''Neil%'.
            if (notieModel.title != null && notieModel.title.Length > 0)
                condition += " and title like '%" + notieModel.title.Replace("'", "''") + "%'";
            if (notieModel.Author != null && notieModel.Author.Length > 0)
                condition += " and Author like '%" + notieModel.Author.Replace("'", "''") + "%'";
            if (notieModel.IsPass!=0)
                condition += " and IsPass=" + notieModel.IsPass;
            if (notieModel.IsTop != 0)
                condition += " and IsTop=" + notieModel.IsTop;
            int recordCount = 0;
            string cloumns = "*";
            // Passes the table Stat_Notify, all columns, the condition, sort column Id with
            // pageModel.SortType, the page size and index, and the Stat_PageIndex procedure name
            // to ProGetList. recordCount comes back through ref and is copied to
            // pageModel.RecordCount, the only pageModel field this method changes.
            IList<Stat.Model.Notify> Notifys = GetList(ProGetList.GetFromDataTable("Stat_Notify", cloumns, condition, "Id", pageModel.SortType, pageModel.PageSize, pageModel.PageIndex,
                                                                     ref recordCount, "Stat_PageIndex", Stat.DBUtility.SqlHelper.ConnectionStringMaster));
            pageModel.RecordCount = recordCount;
            return Notifys;
        }
        #endregion
    }
}
