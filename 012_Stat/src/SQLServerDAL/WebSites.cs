/*
 * Stores and queries website records in the master database through stored procedures. Read
 * methods run a procedure and pass the resulting DataTable to GetList, which builds one model per
 * row through GetModel. Write methods build the same ten-parameter array with SetParmeters and
 * report success when the procedure affects at least one row. Count and rank methods read a single
 * output parameter and return 0 when nothing usable comes back. Every call here uses
 * ConnectionStringMaster, unlike the View* readers, which use ConnectionStringGather.
 */
using System;
using System.Collections.Generic;
using Stat.Model;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Stat.DBUtility;
using Stat.IDAL;

namespace Stat.SQLServerDAL
{
    internal class WebSites : IWebSites
    {
        /// <summary>
        /// These are the stored-procedure parameter names; GetParmeters builds its array from them
        /// in a fixed order, and SetParmeters fills that array by position.
        /// </summary>
        private const string PARM_WEBID = "@webid";
        private const string PARM_WEBNAME = "@WebName";
        private const string PARM_WEBURL = "@WebUrl";
        private const string PARM_WEBSTATE = "@WebState";
        private const string PARM_USERID = "@UserId";
        private const string PARM_IS_CODELOCK = "@IsCodeLock";
        /// <summary>
        /// This parameter carries the model's IsReFresh flag as 1 or 0, and GetModel reads the
        /// ViewStype column back into IsReFresh.
        /// </summary>
        private const string PARM_VIEW_STYPE = "@ViewStype";
        private const string PARM_SHOW_STYPE = "@ShowStype";
        private const string PARM_OPENITEM = "@OpenItem";
        private const string PARM_GATHER_SERVER_ID = "@GatherServerID";

        public IList<Stat.Model.WebSites> GetListByGatherId(string gatherId)
        {
            // The parameter is typed Int while gatherId is a string, so the text must hold an
            // integer by the time the command runs, or the conversion fails.
            SqlParameter parm = new SqlParameter(PARM_GATHER_SERVER_ID, SqlDbType.Int);
            parm.Value = gatherId;
            IList<Stat.Model.WebSites> WebSitesList = GetList(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_WebsitesLoadByGatherId", parm));

            return WebSitesList;
        }
        #region IWebSites 成员

        public Stat.Model.WebSites Get(int webid)
        {
            SqlParameter parm = new SqlParameter(PARM_WEBID, SqlDbType.Int);
            parm.Value = webid;
            IList<Stat.Model.WebSites> WebSitesList = GetList(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_WebsitesLoadByWebid", parm));
            // Returns the first row's model, or null when the procedure returns no row.
            if (WebSitesList != null && WebSitesList.Count > 0)
            {
                return WebSitesList[0];
            }
            return null;
        }

        /// <summary>
        /// 清空指定网站统计数据
        /// </summary>
        /// <returns></returns>
        public bool ClearAll(int webid)
        {
            SqlParameter parm = new SqlParameter(PARM_WEBID, SqlDbType.Int);
            parm.Value = webid;

            int v = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_WebsiteClearAll", parm);
            // The result is true only when the procedure reports at least one affected row, so a
            // site with nothing to clear also yields false.
            return v > 0;

        }

        public System.Collections.Generic.IList<Stat.Model.WebSites> GetWebsitesInPower(string nPower)
        {
            SqlParameter parm = new SqlParameter("@nPower", SqlDbType.NVarChar);
            parm.Value = nPower;
            return GetList(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_websitesLoadByPower", parm));

        }


        public bool Add(Stat.Model.WebSites model)
        {
            // The insert receives all ten parameters, WebId included.
            SqlParameter[] parm = SetParmeters(model);
            int v = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_WebSitesInsert", parm);
            return v > 0;
        }

        public bool Edit(Stat.Model.WebSites model)
        {
            // The update uses the same ten-parameter array, so the model's WebId is sent along
            // with every field.
            SqlParameter[] parm = SetParmeters(model);
            int v = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_WebsiteUpdate", parm);
            return v > 0;
        }

        public bool Delete(int webid)
        {
            SqlParameter parm = new SqlParameter(PARM_WEBID, SqlDbType.Int);
            parm.Value = webid;

            int v = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_WebsiteDelete", parm);
            return v > 0;
        }

        public IList<Stat.Model.WebSites> GetList(string key)
        {
            // key is sent as NVarChar; this overload shares its name with the DataTable overload
            // below, and the argument type decides which one runs.
            SqlParameter parm = new SqlParameter("@key", SqlDbType.NVarChar);
            parm.Value = key;
            return GetList(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_WebsitesLoadByKey", parm));
        }

        #endregion

        public IList<Stat.Model.WebSites> GetWebSitesList()
        {
            // The cast makes null bind to the SqlParameter[] overload, since a bare null would
            // also match the single-parameter overload used elsewhere.
            return GetList(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_WebsiteLoadAll", (SqlParameter[])null));
        }

        #region IWebSites 成员


        public bool UpdateShowStype(Stat.Model.WebSites model)
        {
            // Every field goes to Stat_WebsiteUpdateShowstype, not ShowStype alone; which of them
            // it writes is left to the procedure.
            SqlParameter[] parms = SetParmeters(model);
            int v = SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_WebsiteUpdateShowstype", parms);
            return v > 0;
        }

        #endregion

        #region IWebSites 成员


        public int GetWebSum()
        {
            SqlParameter parm = new SqlParameter("@wCount", SqlDbType.Int);
            // The count comes back in the output parameter @wCount, not as a result set.
            parm.Direction = ParameterDirection.Output;
            object value = SqlHelper.ExecuteReturnParmeter(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_WebsiteCount", parm);
            if (value != null)
            {
                int returnValue;
                // When the text is not an integer, TryParse sets returnValue to 0, so a
                // non-numeric result reads the same as a zero count.
                int.TryParse(value.ToString(), out returnValue);
                return returnValue;
            }
            return 0;
        }

        #endregion

        #region IWebSites 成员

        public int GetDayRank(int webid)
        {
            SqlParameter[] parm = new SqlParameter[]
                {
                    new SqlParameter("@rank", SqlDbType.Int),
                    new SqlParameter(PARM_WEBID, SqlDbType.Int),
                    new SqlParameter("@TableName", SqlDbType.NVarChar)
                };
            // @rank is the only output; the site id and the yearly table name are inputs.
            parm[0].Direction = ParameterDirection.Output;
            parm[1].Value = webid;
            // The table follows yesterday's year, so on the first day of a year it names the
            // previous year's Stat_ViewDay_ table; DateTime.Now makes this local server time.
            parm[2].Value = "Stat_ViewDay_" + DateTime.Now.AddDays(-1).Year;
            object value = SqlHelper.ExecuteReturnParmeter(0, SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_WebsiteRankByDay", parm);
            if (value != null)
            {
                int returnValue;
                int.TryParse(value.ToString(), out returnValue);
                return returnValue;
            }
            return 0;
        }

        #endregion

        #region IWebSites 成员

        public int GetViewSum(string webid)
        {
            SqlParameter[] parm = new SqlParameter[]
                {
                    new SqlParameter("@sum", SqlDbType.Int),
                    new SqlParameter(PARM_WEBID, SqlDbType.Int)
                };
            parm[0].Direction = ParameterDirection.Output;
            // Convert.ToInt32 throws FormatException for non-numeric webid text and turns null
            // into 0 before the procedure runs.
            parm[1].Value = Convert.ToInt32(webid);
            object value = SqlHelper.ExecuteReturnParmeter(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_WebsiteViewCount", parm);
            if (value != null)
            {
                int returnValue;
                int.TryParse(value.ToString(), out returnValue);
                return returnValue;
            }
            return 0;
        }

        #endregion

        private static SqlParameter[] SetParmeters(Stat.Model.WebSites model)
        {
            // Indexes 0 to 9 must match the order in GetParmeters, so adding a field means
            // changing both methods.
            SqlParameter[] parms = GetParmeters();
            parms[0].Value = model.WebName;
            parms[1].Value = model.WebUrl;
            parms[2].Value = model.WebState;
            parms[3].Value = model.UserId;
            // The booleans go out as 1 or 0, and GetModel maps them back by testing for exactly 1.
            parms[4].Value = model.IsCodeLock ? 1 : 0;
            parms[5].Value = model.IsReFresh ? 1 : 0;
            // A null ShowStype is sent as an empty string.
            parms[6].Value = model.ShowStype == null ? "" : model.ShowStype;
            parms[7].Value = model.OpenItem;
            parms[8].Value = model.GatherServerID;
            parms[9].Value = model.WebId;
            return parms;
        }

        private static SqlParameter[] GetParmeters()
        {
            // This order is the contract for the indexes SetParmeters uses; OpenItem is sent as
            // NText.
            SqlParameter[] parms = new SqlParameter[]
                {
                    new SqlParameter(PARM_WEBNAME, SqlDbType.NVarChar),
                    new SqlParameter(PARM_WEBURL, SqlDbType.NVarChar),
                    new SqlParameter(PARM_WEBSTATE, SqlDbType.TinyInt),
                    new SqlParameter(PARM_USERID, SqlDbType.Int),
                    new SqlParameter(PARM_IS_CODELOCK, SqlDbType.Int),
                    new SqlParameter(PARM_VIEW_STYPE, SqlDbType.Int),
                    new SqlParameter(PARM_SHOW_STYPE, SqlDbType.NVarChar),
                    new SqlParameter(PARM_OPENITEM, SqlDbType.NText),
                    new SqlParameter(PARM_GATHER_SERVER_ID, SqlDbType.Int),
                    new SqlParameter(PARM_WEBID, SqlDbType.Int)

                };
            return parms;
        }

        /// <summary>
        /// DataRow 转模型
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        private static Stat.Model.WebSites GetModel(DataRow row)
        {
            // A null row yields a model with only default values, not null.
            Stat.Model.WebSites model = new Stat.Model.WebSites();
            if (row != null)
            {
                // The first ten columns are read without a Contains check, so a result set missing
                // any of them throws ArgumentException; the last four columns are optional.
                if (row["WebId"] != DBNull.Value)
                {
                    model.WebId = Convert.ToInt32(row["WebId"]);
                }
                if (row["WebName"] != DBNull.Value)
                {
                    model.WebName = row["WebName"].ToString();
                }
                if (row["WebUrl"] != DBNull.Value)
                {
                    model.WebUrl = row["WebUrl"].ToString();
                }
                if (row["WebState"] != DBNull.Value)
                {
                    model.WebState = Convert.ToInt32(row["WebState"]);
                }
                if (row["UserId"] != DBNull.Value)
                {
                    model.UserId = Convert.ToInt32(row["UserId"]);
                }
                if (row["AddTime"] != DBNull.Value)
                {
                    model.AddTime = Convert.ToDateTime(row["AddTime"]);
                }
                // ViewSum fills YdIpCount, and if the result also has a YdIpCount column, that
                // value replaces it further down.
                if (row["ViewSum"] != DBNull.Value)
                {
                    model.YdIpCount = Convert.ToInt32(row["ViewSum"]);
                }
                if (row["IsCodeLock"] != DBNull.Value)
                {
                    // Only 1 counts as true, so 0, 2 or -1 all give false.
                    model.IsCodeLock = (Convert.ToInt32(row["IsCodeLock"]) == 1 ? 1 : 0) == 1;
                }
                if (row["ShowStype"] != DBNull.Value)
                {
                    model.ShowStype = row["ShowStype"].ToString();
                }
                if (row["GatherServerID"] != DBNull.Value)
                {
                    model.GatherServerID = Convert.ToInt32(row["GatherServerID"]);
                }
                if (row.Table.Columns.Contains("ViewStype") && !Convert.IsDBNull(row["ViewStype"]))
                {
                    model.IsReFresh = (Convert.ToInt32(row["ViewStype"]) == 1 ? 1 : 0) == 1;
                }
                if (row.Table.Columns.Contains("OpenItem") && !Convert.IsDBNull(row["OpenItem"]))
                {
                    model.OpenItem = row["OpenItem"].ToString();
                }
                if (row.Table.Columns.Contains("YdPvCount") && !Convert.IsDBNull(row["YdPvCount"]))
                {
                    model.YdPvCount = Convert.ToInt32(row["YdPvCount"]);
                }
                if (row.Table.Columns.Contains("YdIpCount") && !Convert.IsDBNull(row["YdIpCount"]))
                {
                    model.YdIpCount = Convert.ToInt32(row["YdIpCount"]);
                }
            }
            return model;
        }

        /// <summary>
        /// DataTable转元
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        internal static IList<Stat.Model.WebSites> GetList(DataTable table)
        {
            // A null table gives an empty list, and GetModel runs once per row, in row order.
            List<Stat.Model.WebSites> WebSitesList = new List<Stat.Model.WebSites>();
            if (table != null)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    WebSitesList.Add(GetModel(table.Rows[i]));
                }
            }
            return WebSitesList;
        }
    }
}
