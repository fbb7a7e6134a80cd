/*
 * Data access for website structure rules: one stored procedure handles insert, update and delete,
 * two load rules by site, and a paged search builds a WHERE fragment for the shared paging helper.
 * GetModel turns rows into full WebsiteStructure models. For the statistics path, GetStatModel
 * turns rows into StatStructure records that keep only id, Rule and Type. GetList(int) reuses the
 * paged search with only the id set on its filter model.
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
    internal class WebsiteStructure : IWebsiteStructure
    {
        /// <summary>
        /// The name ends with an underscore and is sent first, typed VarChar.
        /// </summary>
        private const string PARM_DATATABLE_ACTION = "@DataTable_Action_";
        private const string PARM_ID = "@id";
        private const string PARM_WEBID = "@Webid";
        private const string PARM_NAME = "@Name";
        private const string PARM_RULE = "@Rule";
        private const string PARM_TYPE = "@Type";
        private const string PARM_SORT = "@Sort";
        private const string PARM_ISUSE = "@IsUse";
        private const string PARM_ADD_USERID = "@AddUserId";
        /// <summary>
        /// 新增,修改,删除模块实现
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int WebsiteStructureInsertUpdateDelete(Stat.Model.WebsiteStructure model)
        {
            // The initial -1 is always replaced. The scalar from the procedure goes through
            // Convert.ToInt32, which gives 0 for a null result and throws for DBNull or
            // non-numeric text.
            int resultValue = -1;
            // The same nine parameters go out for every action; model.Data_Action travels as
            // @DataTable_Action_ alongside the row values.
            SqlParameter[] parm = SetParmeters(model);
            resultValue = Convert.ToInt32(SqlHelper
                .ExecuteScalar(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure
                , "Stat_WebsiteStructure_InsertUpdateDelete", parm));
            return resultValue;
        }
        /// <summary>
        /// 通过ID号查询信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public IList<Stat.Model.WebsiteStructure> GetList(int id)
        {
            // Builds a new model and a new PageInfo and routes them through the paged search. The
            // id filter is added only when id is above 0, and the page size and index are whatever
            // a new PageInfo holds.
            Stat.Model.WebsiteStructure structureModel = new Stat.Model.WebsiteStructure();
            PageInfo pageModel = new PageInfo();
            structureModel.id = id;
            return GetList(ref pageModel, structureModel);
        }
        /// <summary>
        /// 获取用于统计的规则
        /// </summary>
        /// <param name="webId"></param>
        /// <returns></returns>
        public IList<StatStructure> GetRule(int webId)
        {
            // Rows go through GetStatList, so only id, Rule and Type are kept, and CRLF pairs are
            // removed from Rule.
            SqlParameter parm = new SqlParameter(PARM_WEBID, SqlDbType.Int);
            parm.Value = webId;
            return GetStatList(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster
                , CommandType.StoredProcedure, "Stat_WebsiteStructureLoadForStatistics", parm));
        }
        /// <summary>
        /// 获取所有的规则
        /// </summary>
        /// <param name="webId"></param>
        /// <returns></returns>
        public IList<Stat.Model.WebsiteStructure> GetRuleList(int webId)
        {
            // Unlike GetRule, these rows go through the full GetModel mapping.
            SqlParameter parm = new SqlParameter(PARM_WEBID, SqlDbType.Int);
            parm.Value = webId;
            return GetList(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster
                , CommandType.StoredProcedure, "Stat_WebsiteStructureLoadByWebid", parm));
        }
        
        #region 内部实现
        private static SqlParameter[] SetParmeters(Stat.Model.WebsiteStructure model)
        {
            // These indexes must follow GetParmeters' order: action, id, Webid, Name, Rule, Type,
            // Sort, IsUse, AddUserId.
            SqlParameter[] parms = GetParmeters();
            parms[0].Value = model.Data_Action;
            parms[1].Value = model.id;
            parms[2].Value = model.Webid;
            parms[3].Value = model.Name;
            parms[4].Value = model.Rule;
            parms[5].Value = model.Type;
            parms[6].Value = model.Sort;
            parms[7].Value = model.IsUse;
            parms[8].Value = model.AddUserId;
            return parms;
        }
        private static SqlParameter[] GetParmeters()
        {
            // A new array is built on every call, so no SqlParameter instance is reused across
            // commands. Rule is sent as NText.
            SqlParameter[] parms =
                {
                    new SqlParameter(PARM_DATATABLE_ACTION,SqlDbType.VarChar)
                   ,new SqlParameter(PARM_ID,SqlDbType.Int)
                   ,new SqlParameter(PARM_WEBID,SqlDbType.Int)
                   ,new SqlParameter(PARM_NAME,SqlDbType.NVarChar)
                   ,new SqlParameter(PARM_RULE,SqlDbType.NText)
                   ,new SqlParameter(PARM_TYPE,SqlDbType.Int)
                   ,new SqlParameter(PARM_SORT,SqlDbType.Int)
                   ,new SqlParameter(PARM_ISUSE,SqlDbType.Int)
                   ,new SqlParameter(PARM_ADD_USERID,SqlDbType.Int)
                };
            return parms;
        }
        #endregion

        #region 分页实例
        /// <summary>
        /// 获取查询的列表
        /// </summary>
        /// <param name="pageModel"></param>
        /// <param name="structureModel"></param>
        /// <returns></returns>
        public IList<Stat.Model.WebsiteStructure> GetList(ref PageInfo pageModel, Stat.Model.WebsiteStructure structureModel)
        {
            // Starts from 1=1 so each filter is appended with a leading "And". Numeric filters
            // apply only when above 0, and text filters only when non-empty. Example: Name news
            // and Webid 3 give 1=1 And Name like '%news%' And Webid = 3.
            string condition = "1=1";

            if (structureModel.id > 0)
                condition += " And ID = " + structureModel.id;
            // Single quotes are doubled so that the text stays inside the LIKE literal.
            if (structureModel.Name != null && structureModel.Name.Length > 0)
                condition += " And Name like '%" + structureModel.Name.Replace("'", "''") + "%'";
            if (structureModel.Rule != null && structureModel.Rule.Length > 0)
                condition += " And Rule like '%" + structureModel.Rule.Replace("'", "''") + "%'";
            if (structureModel.Type > 0)
                condition += " And Type = " + structureModel.Type;
            if (structureModel.Webid > 0)
                condition += " And Webid = " + structureModel.Webid;
            if (structureModel.IsUse > 0)
                condition += " And IsUse = " + structureModel.IsUse;

            int recordCount = 0;
            string cloumns = "*";
            // The sort is fixed to column Sort with sort type 0, and pageModel.SortType is not
            // used. recordCount returns through ref and becomes pageModel.RecordCount.
            IList<Stat.Model.WebsiteStructure> models = GetList(ProGetList.GetFromDataTable("Stat_WebsiteStructure", cloumns, condition, "Sort", 0, pageModel.PageSize, pageModel.PageIndex,
                                                                     ref recordCount, "Stat_PageIndex", SqlHelper.ConnectionStringMaster));
            pageModel.RecordCount = recordCount;
            return models;
        }
        /// <summary>
        /// 内部实现
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private Stat.Model.WebsiteStructure GetModel(DataRow dr)
        {
            Stat.Model.WebsiteStructure model = new Stat.Model.WebsiteStructure();

            // Each property is set only when its column exists and is not DBNull, so any subset of
            // columns can be mapped; strings are trimmed.
            if (dr.Table.Columns.Contains("id") && !Convert.IsDBNull(dr["id"]))
            { model.id = Convert.ToInt32(dr["id"]); }
            if (dr.Table.Columns.Contains("Webid") && !Convert.IsDBNull(dr["Webid"]))
            { model.Webid = Convert.ToInt32(dr["Webid"]); }
            if (dr.Table.Columns.Contains("Name") && !Convert.IsDBNull(dr["Name"]))
            { model.Name = Convert.ToString(dr["Name"]).Trim(); }
            if (dr.Table.Columns.Contains("Rule") && !Convert.IsDBNull(dr["Rule"]))
            { model.Rule = Convert.ToString(dr["Rule"]).Trim(); }
            if (dr.Table.Columns.Contains("Type") && !Convert.IsDBNull(dr["Type"]))
            { model.Type = Convert.ToInt32(dr["Type"]); }
            if (dr.Table.Columns.Contains("Sort") && !Convert.IsDBNull(dr["Sort"]))
            { model.Sort = Convert.ToInt32(dr["Sort"]); }
            if (dr.Table.Columns.Contains("IsUse") && !Convert.IsDBNull(dr["IsUse"]))
            { model.IsUse = Convert.ToInt32(dr["IsUse"]); }
            if (dr.Table.Columns.Contains("AddUserId") && !Convert.IsDBNull(dr["AddUserId"]))
            { model.AddUserId = Convert.ToInt32(dr["AddUserId"]); }
            if (dr.Table.Columns.Contains("AddTime") && !Convert.IsDBNull(dr["AddTime"]))
            { model.AddTime = Convert.ToDateTime(dr["AddTime"]); }
            return model;
        }
        private IList<Stat.Model.WebsiteStructure> GetList(DataTable table)
        {
            List<Stat.Model.WebsiteStructure> list = new List<Stat.Model.WebsiteStructure>();
            if (table != null)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    list.Add(GetModel(table.Rows[i]));
                }
            }
            return list;
        }

        private StatStructure GetStatModel(DataRow dr)
        {
            StatStructure model = new StatStructure();

            if (dr.Table.Columns.Contains("id") && !Convert.IsDBNull(dr["id"]))
            { model.id = Convert.ToInt32(dr["id"]); }
            // Only CRLF pairs are removed before trimming; e.g. "a\r\nb " becomes "ab", while a
            // lone \n or \r inside the text stays.
            if (dr.Table.Columns.Contains("Rule") && !Convert.IsDBNull(dr["Rule"]))
            { model.Rule = Convert.ToString(dr["Rule"]).Replace("\r\n", "").Trim(); }
            if (dr.Table.Columns.Contains("Type") && !Convert.IsDBNull(dr["Type"]))
            { model.Type = Convert.ToInt32(dr["Type"]); }
            return model;
        }

        private IList<StatStructure> GetStatList(DataTable table)
        {
            // Returns an empty list, not null, for a null table.
            List<StatStructure> list = new List<StatStructure>();
            if (table != null)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    list.Add(GetStatModel(table.Rows[i]));
                }
            }
            return list;
        }
        #endregion
    }
}
