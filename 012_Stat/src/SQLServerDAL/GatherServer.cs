/*
 * Reads and writes gather server records on the master database. Inserts, updates and deletes all
 * go through a single stored procedure, with the operation chosen by the model's DbAction. Lookups
 * either page through the table with a built WHERE clause or fetch one row by id. Expansion and
 * Speed share one database column joined by "|||": SetSqlParmeter packs them when writing, and
 * GetModel splits them when reading, so both sides must keep the same separator.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Stat.Model;
using Stat.IDAL;
using JPageIndex;
using Stat.DBUtility;
using System.Data.SqlClient;

namespace Stat.SQLServerDAL
{
    /// <summary>
    /// 采集服务器管理
    /// </summary>
    internal class GatherServer : IGatherServer
    {

        #region//常用

        //常用
        private const string PARM_ID = "@ID";
        /// <summary>
        /// Parameter names must match those declared by the stored procedures they are sent to.
        /// </summary>
        private const string PARM_SERVER_NAME = "@ServerName";
        private const string PARM_SERVER_DOMAIN = "@ServerDomain";
        private const string PARM_ISUSE = "@IsUse";
        private const string PARM_ISOPEN = "@IsOpen";
        /// <summary>
        /// The lowercase name matches the column name read back in GetModel.
        /// </summary>
        private const string PARM_EXPANSION = "@expansion";
        /// <summary>
        /// Carries the model's DbAction, which selects the operation inside the shared procedure.
        /// </summary>
        private const string PARM_DATATABLE_ACTION = "@DataTable_Action_";

        #endregion

        #region IGatherServer 成员

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int InsertUpdateDelete(Model.GatherServer model)
        {
            // Every call builds a new parameter array, so parameters are never shared between
            // commands.
            SqlParameter[] parameters = SetSqlParmeter(model);
            // The result is the procedure's affected-row count as reported by ExecuteNonQuery.
            return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_GatherServer_InsertUpdateDelete", parameters);
        }

        /// <summary>
        /// 查询采集服务器信息集合
        /// </summary>
        /// <param name="gatherModel"></param>
        /// <param name="pageModel"></param>
        /// <returns></returns>
        public IList<Model.GatherServer> Get(Model.GatherServer gatherModel, ref PageInfo pageModel)
        {
            string strWhere = "1=1";
            // Zero or a negative ID means no id filter.
            if (gatherModel.ID > 0)
            {
                strWhere += " And ID = " + gatherModel.ID;
            }
            //服务器名称
            if (gatherModel.ServerName != null && gatherModel.ServerName.Length > 0)
            {
                // Quotes are doubled so the name stays inside the LIKE literal; a name fragment
                // matches anywhere in the stored name.
                strWhere += " And ServerName like '%" + gatherModel.ServerName.Replace("'", "''") + "%'";
            }
            //服务器URL
            if (gatherModel.ServerDomain != null && gatherModel.ServerDomain.Length > 0)
            {
                strWhere += " And ServerDomain like '%" + gatherModel.ServerDomain.Replace("'", "''") + "%'";
            }
            //是否开启
            if (gatherModel.IsOpen > 0)
            {
                // Only positive IsOpen values filter, so a search for IsOpen = 0 returns all
                // servers.
                strWhere += " And IsOpen = " + gatherModel.IsOpen;
            }
            int iTotalRecords = 0;
            // Sorts on Id with sort type 0, and pages through the same Stat_PageIndex procedure
            // used elsewhere.
            IList<Model.GatherServer> result = GetList(ProGetList.GetFromDataTable("Stat_GatherServer", "*", strWhere, "Id", 0, pageModel.PageSize, pageModel.PageIndex, ref iTotalRecords, "Stat_PageIndex", SqlHelper.ConnectionStringMaster));
            pageModel.RecordCount = iTotalRecords;
            return result;
        }

        /// <summary>
        /// 数据表转换为实体集合
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        private List<Model.GatherServer> GetList(DataTable table)
        {
            // A null table yields an empty list, never null.
            List<Model.GatherServer> serviceList = new List<Model.GatherServer>();
            //判断
            if (table != null)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    serviceList.Add(GetModel(table.Rows[i]));
                }
            }
            return serviceList;
        }

        /// <summary>
        /// 数据行转换为实体
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private Model.GatherServer GetModel(DataRow dr)
        {
            Model.GatherServer service = new Model.GatherServer();
            // Each column is copied only when present and non-null, so a partial column list
            // leaves the remaining properties at their defaults.
            if (dr.Table.Columns.Contains("ID") && !Convert.IsDBNull(dr["ID"]))
            {
                service.ID = Convert.ToInt32(dr["ID"]);
            }
            if (dr.Table.Columns.Contains("ServerName") && !Convert.IsDBNull(dr["ServerName"]))
            {
                service.ServerName = Convert.ToString(dr["ServerName"]).Trim();
            }
            if (dr.Table.Columns.Contains("ServerDomain") && !Convert.IsDBNull(dr["ServerDomain"]))
            {
                service.ServerDomain = Convert.ToString(dr["ServerDomain"]).Trim();
            }
            if (dr.Table.Columns.Contains("IsUse") && !Convert.IsDBNull(dr["IsUse"]))
            {
                service.IsUse = Convert.ToInt32(dr["IsUse"]);
            }
            if (dr.Table.Columns.Contains("IsOpen") && !Convert.IsDBNull(dr["IsOpen"]))
            {
                service.IsOpen = Convert.ToInt32(dr["IsOpen"]);
            }
            if (dr.Table.Columns.Contains("expansion") && !Convert.IsDBNull(dr["expansion"]))
            {
                service.Expansion = Convert.ToString(dr["expansion"]).Trim();
            }
            // Appending the separator guarantees Split returns at least two parts, so expan[1]
            // always exists; a null Expansion becomes "|||" and splits to two empty strings.
            service.Expansion += "|||";
            string[] expan = service.Expansion.Split(new string[] { "|||" }, StringSplitOptions.None);
            // The "0" prefix turns an empty part into "0"; stored "abc|||5" becomes "abc|||5|||"
            // and splits to "abc", "5", "", giving Speed 5 and Expansion "abc".
            service.Speed = Convert.ToInt32("0" + expan[1]);
            service.Expansion = expan[0];
            return service;
        }

        /// <summary>
        /// 获取信息该用户的采集服务器信息
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Model.GatherServer Get(int id)
        {
            //参数
            SqlParameter parm = new SqlParameter(PARM_ID, SqlDbType.Int);
            //值
            parm.Value = id;
            //结果集
            DataTable resultTable = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster,
                CommandType.StoredProcedure, "Stat_GatherServer_id_Get", parm);
            //判断
            if (resultTable != null && resultTable.Rows.Count > 0)
            {
                // Only the first row is used if the procedure returns several.
                return GetModel(resultTable.Rows[0]);
            }
            // Returns null when no server has that id.
            return null;
        }

        #endregion

        #region//方法

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private static SqlParameter[] SetSqlParmeter(Model.GatherServer model)
        {
            // Indexes 0 to 6 below follow the order of the array built by GetSqlParmeter;
            // reordering one without the other sends values to the wrong parameters.
            SqlParameter[] parameters = GetSqlParmeter();
            parameters[0].Value = model.ID;
            parameters[1].Value = model.ServerName;
            parameters[2].Value = model.ServerDomain;
            parameters[3].Value = model.IsUse;
            parameters[4].Value = model.IsOpen;
            // Example: Expansion "abc" and Speed 5 are stored as "abc|||5", which GetModel splits
            // back apart.
            parameters[5].Value = model.Expansion + "|||" + model.Speed;
            parameters[6].Value = model.DbAction;
            return parameters;
        }

        /// <summary>
        /// 参数列表
        /// </summary>
        /// <returns></returns>
        private static SqlParameter[] GetSqlParmeter()
        {
            // ServerDomain and the packed expansion use NText, so long values are not limited by a
            // declared size.
            SqlParameter[] parameters = 
            {
                new SqlParameter(PARM_ID,SqlDbType.Int),
				new SqlParameter(PARM_SERVER_NAME,SqlDbType.NVarChar),
				new SqlParameter(PARM_SERVER_DOMAIN,SqlDbType.NText),
                new SqlParameter(PARM_ISUSE,SqlDbType.Int),
                new SqlParameter(PARM_ISOPEN,SqlDbType.Int),
                new SqlParameter(PARM_EXPANSION,SqlDbType.NText),
                new SqlParameter(PARM_DATATABLE_ACTION,SqlDbType.VarChar)
            };
            return parameters;
        }

        #endregion

    }
}
