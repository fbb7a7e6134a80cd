/*
 * Reads and writes log records through SQL Server. Writes put the model, with its DbAction, into
 * eight parameters for one procedure and return the raw affected-row count. Get builds a WHERE
 * clause from the fields filled in on a sample model, asks a paging helper for one page and maps
 * its rows. There are two mapping pairs: the data-reader pair reads every column directly, and the
 * DataTable pair skips columns that are missing or null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Stat.DBUtility;
using System.Data.SqlClient;
using Stat.Model;

namespace Stat.SQLServerDAL
{
    /// <summary>
    /// 数据访问类:Log
    /// </summary>
    class Log : Stat.IDAL.ILog
    {
        #region ILogBase 成员

        /// <summary>
        /// 获得数据列表
        /// </summary>
        private List<Stat.Model.Log> GetList(IDataReader table)
        {
            List<Stat.Model.Log> list = new List<Stat.Model.Log>();
            while (table.Read())
            {
                list.Add(GetModel(table));
            }
            return list;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        private Stat.Model.Log GetModel(IDataReader rdr)
        {
            Stat.Model.Log model = new Stat.Model.Log();

                model.ID = SqlHelper.GetInt(rdr, "ID");

                model.Name = Convert.ToString(rdr["name"]).Trim();

                model.Value = Convert.ToString(rdr["value"]).Trim();

                model.Type = SqlHelper.GetInt(rdr, "Type");

                model.Webid = SqlHelper.GetInt(rdr, "webid");

                model.UserID = SqlHelper.GetInt(rdr, "userID");

                model.AddTime = SqlHelper.GetUtcDateTime(rdr, "AddTime");

                model.Expansion = SqlHelper.GetString(rdr, "expansion").Trim();

            return model;
        }

        /// <summary>
        /// A null table gives an empty list; rows are mapped in table order.
        /// </summary>
        private List<Stat.Model.Log> GetList(DataTable table)
        {
            List<Stat.Model.Log> list = new List<Stat.Model.Log>();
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
        /// 得到一个对象实体
        /// </summary>
        private Stat.Model.Log GetModel(DataRow dr)
        {
            Stat.Model.Log model = new Stat.Model.Log();

            if (dr.Table.Columns.Contains("ID") && !Convert.IsDBNull(dr["ID"]))
            {
                model.ID = Convert.ToInt32(dr["ID"]);
            }
            if (dr.Table.Columns.Contains("name") && !Convert.IsDBNull(dr["name"]))
            {
                model.Name = Convert.ToString(dr["name"]).Trim();
            }
            if (dr.Table.Columns.Contains("value") && !Convert.IsDBNull(dr["value"]))
            {
                model.Value = Convert.ToString(dr["value"]).Trim();
            }
            if (dr.Table.Columns.Contains("Type") && !Convert.IsDBNull(dr["Type"]))
            {
                model.Type =Convert.ToInt32(dr["Type"]);
            }
            if (dr.Table.Columns.Contains("webid") && !Convert.IsDBNull(dr["webid"]))
            {
                model.Webid = Convert.ToInt32(dr["webid"]);
            }
            if (dr.Table.Columns.Contains("userID") && !Convert.IsDBNull(dr["userID"]))
            {
                model.UserID = Convert.ToInt32(dr["userID"]);
            }
            if (dr.Table.Columns.Contains("AddTime") && !Convert.IsDBNull(dr["AddTime"]))
            {
                // AddTime is taken as stored here, while the reader path goes through
                // SqlHelper.GetUtcDateTime.
                model.AddTime = Convert.ToDateTime(dr["AddTime"]);
            }
            if (dr.Table.Columns.Contains("expansion") && !Convert.IsDBNull(dr["expansion"]))
            {
                model.Expansion = Convert.ToString(dr["expansion"]).Trim();
            }

            return model;
        }

        /// <summary>
        /// 插入或更新
        /// </summary>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        public int InsertUpdateDelete(Stat.Model.Log model)
        {
            SqlParameter[] parms = SetParmeters(model);

            return SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_Log_InsertUpdateDelete", parms);
        }

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="model">The model.</param>
        private static SqlParameter[] SetParmeters(Stat.Model.Log model)
        {
            // Index order must match GetParmeters: 0 is @DataTable_Action_, 1 is @ID, and so on
            // through 7, which is @expansion.
            SqlParameter[] parms = GetParmeters();

            parms[0].Value = model.DbAction;
            parms[1].Value = model.ID;
            parms[2].Value = model.Name;
            parms[3].Value = model.Value;
            parms[4].Value = model.Type;
            parms[5].Value = model.Webid;
            parms[6].Value = model.UserID;
            parms[7].Value = model.Expansion;
            return parms;
        }

        /// <summary>
        /// 获取参数列表
        /// </summary>
        private static SqlParameter[] GetParmeters()
        {
            SqlParameter[] parms = new SqlParameter[]{

                               new SqlParameter("@DataTable_Action_", SqlDbType.VarChar),            
            
                               new SqlParameter("@ID", SqlDbType.Int), 
           
                               new SqlParameter("@name", SqlDbType.NVarChar), 
            
                               new SqlParameter("@value", SqlDbType.NText), 

                               new SqlParameter("@Type", SqlDbType.Int), 
            
                               new SqlParameter("@webid", SqlDbType.Int), 
             
                               new SqlParameter("@userID", SqlDbType.Int), 
            
                               new SqlParameter("@expansion", SqlDbType.NText)          
            };
            return parms;
        }

        /// <summary>
        /// Each positive ID or Type and each non-empty Name or Value adds one AND condition, and
        /// Name and Value must not be null because their Length is read. For example, ID 5 and Name
        /// a'b give 1=1 And ID = 5 And Name like '%a''b%'. The page size and index come from
        /// pageModel, and the total row count that comes back is written into
        /// pageModel.RecordCount.
        /// </summary>
        public IList<Stat.Model.Log> Get(Stat.Model.Log logModel, ref Stat.Model.PageInfo pageModel)
        {
            // Starting with 1=1 lets every filter be appended with a leading And without tracking
            // which one comes first.
            string where = "1=1";
            if (logModel.ID > 0)
            {
                where = where + " And ID = " + logModel.ID;
            }
            // Single quotes are doubled so the text stays inside the LIKE string literal.
            if (logModel.Name.Length > 0)
            {
                where = where + " And Name like '%" + logModel.Name.Replace("'", "''") + "%'";
            }
            if (logModel.Value.Length > 0)
            {
                where = where + " And Value like '%" + logModel.Value.Replace("'", "''") + "%'";
            }
            if (logModel.Type > 0)
            {
                where = where + " And Type = " + logModel.Type ;
            }
            int count = 0;
                // count is filled through ref by the paging helper and is only meaningful after
                // this call returns.
                IList<Stat.Model.Log> modelist = GetList(JPageIndex.ProGetList.GetFromDataTable("Stat_Log", "*", where, "Id", 1, pageModel.PageSize, pageModel.PageIndex, ref count, "Stat_PageIndex", SqlHelper.ConnectionStringMaster));
                pageModel.RecordCount = count;
                return modelist;
        }
        #endregion
    }
}
