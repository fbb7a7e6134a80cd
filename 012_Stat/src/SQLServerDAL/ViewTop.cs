/*
 * Loads the top-record rows for one website from the master database and turns each into a ViewTop
 * model. Get sends the site id as @Webid to a stored procedure, and GetList maps every returned
 * row through GetModel. GetModel copies a column only when the table has it and the value is not
 * null, so absent columns leave the model's defaults. Totals are read as 64-bit integers, each top
 * value as a 32-bit integer, and each paired time as a DateTime.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;


using Stat.DBUtility;

namespace Stat.SQLServerDAL
{
    internal class ViewTop : Stat.IDAL.IViewTop
    {
        #region Get
        /// <summary>
        /// 获得浏览项目列表
        /// </summary>
        public IList<Stat.Model.ViewTop> Get(int webid)
        {
            // Only the site id is sent, and the procedure decides which rows come back.
            SqlParameter parameter = new SqlParameter("@Webid", SqlDbType.Int);
            parameter.Value = webid;

            DataTable table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_ViewTopLoadByWebid", parameter);
            return GetList(table);
        }

        /// <summary>
        /// 获得浏览项目列表
        /// </summary>
        private List<Stat.Model.ViewTop> GetList(DataTable table)
        {
            List<Stat.Model.ViewTop> list = new List<Stat.Model.ViewTop>();
            // A null table produces an empty list rather than null.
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
        /// 获取浏览项目的一个实例
        /// </summary>
        private Stat.Model.ViewTop GetModel(DataRow dr)
        {
            Stat.Model.ViewTop model = new Stat.Model.ViewTop();
            // The Contains checks let the result set omit any of these columns without throwing. A
            // missing column just leaves the default value.
            if (dr.Table.Columns.Contains("id") && !Convert.IsDBNull(dr["id"]))
                model.id = Convert.ToInt32(dr["id"]);
            if (dr.Table.Columns.Contains("webid") && !Convert.IsDBNull(dr["webid"]))
                model.webid = Convert.ToInt32(dr["webid"]);
            // Totals go through Convert.ToInt64, which accepts both int and bigint values. The top
            // fields below use ToInt32, which throws OverflowException for values above
            // Int32.MaxValue.
            if (dr.Table.Columns.Contains("pvCount") && !Convert.IsDBNull(dr["pvCount"]))
                model.pvCount = Convert.ToInt64(dr["pvCount"]);
            if (dr.Table.Columns.Contains("ipCount") && !Convert.IsDBNull(dr["ipCount"]))
                model.ipCount = Convert.ToInt64(dr["ipCount"]);
            if (dr.Table.Columns.Contains("uvCount") && !Convert.IsDBNull(dr["uvCount"]))
                model.uvCount = Convert.ToInt64(dr["uvCount"]);
            if (dr.Table.Columns.Contains("nuvCount") && !Convert.IsDBNull(dr["nuvCount"]))
                model.nuvCount = Convert.ToInt64(dr["nuvCount"]);
            // This reader looks up timeCount and otimeCount with an e, and the lookup uses these
            // exact names.
            if (dr.Table.Columns.Contains("timeCount") && !Convert.IsDBNull(dr["timeCount"]))
                model.timeCount = Convert.ToInt64(dr["timeCount"]);
            if (dr.Table.Columns.Contains("otimeCount") && !Convert.IsDBNull(dr["otimeCount"]))
                model.otimeCount = Convert.ToInt64(dr["otimeCount"]);
            // Each top value has its own DateTime column, such as PVtop with PVtime. The two are
            // read separately, so one can be set while the other keeps its default.
            if (dr.Table.Columns.Contains("PVtop") && !Convert.IsDBNull(dr["PVtop"]))
                model.PVtop = Convert.ToInt32(dr["PVtop"]);
            if (dr.Table.Columns.Contains("PVtime") && !Convert.IsDBNull(dr["PVtime"]))
                model.PVtime = Convert.ToDateTime(dr["PVtime"]);
            if (dr.Table.Columns.Contains("IPtop") && !Convert.IsDBNull(dr["IPtop"]))
                model.IPtop = Convert.ToInt32(dr["IPtop"]);
            if (dr.Table.Columns.Contains("IPtime") && !Convert.IsDBNull(dr["IPtime"]))
                model.IPtime = Convert.ToDateTime(dr["IPtime"]);
            if (dr.Table.Columns.Contains("UVtop") && !Convert.IsDBNull(dr["UVtop"]))
                model.UVtop = Convert.ToInt32(dr["UVtop"]);
            if (dr.Table.Columns.Contains("UVtime") && !Convert.IsDBNull(dr["UVtime"]))
                model.UVtime = Convert.ToDateTime(dr["UVtime"]);
            if (dr.Table.Columns.Contains("NuvTop") && !Convert.IsDBNull(dr["NuvTop"]))
                model.NuvTop = Convert.ToInt32(dr["NuvTop"]);
            if (dr.Table.Columns.Contains("NuvTime") && !Convert.IsDBNull(dr["NuvTime"]))
                model.NuvTime = Convert.ToDateTime(dr["NuvTime"]);
            if (dr.Table.Columns.Contains("timeTop") && !Convert.IsDBNull(dr["timeTop"]))
                model.timeTop = Convert.ToInt32(dr["timeTop"]);
            if (dr.Table.Columns.Contains("timeTime") && !Convert.IsDBNull(dr["timeTime"]))
                model.timeTime = Convert.ToDateTime(dr["timeTime"]);
            if (dr.Table.Columns.Contains("otimeTop") && !Convert.IsDBNull(dr["otimeTop"]))
                model.otimeTop = Convert.ToInt32(dr["otimeTop"]);
            if (dr.Table.Columns.Contains("otimeTime") && !Convert.IsDBNull(dr["otimeTime"]))
                model.otimeTime = Convert.ToDateTime(dr["otimeTime"]);
            return model;
        }
        #endregion
    }
}
