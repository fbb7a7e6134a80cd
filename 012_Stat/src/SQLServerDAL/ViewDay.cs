/*
 * Reads day-level visit statistics. Get reads a site's daily totals for a date range from the
 * master database. Rank reads a yearly ranking table. GetViewClick_TodayExact reads raw rows for
 * one day from the site's gather server. All three send the same five parameters, which
 * SetParmeters fills by position in the array built by GetParmeters. Result rows become
 * Model.ViewDay through GetList and GetModel, or GetInt.GetList for the raw rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Stat.Model;
using Stat.IDAL;
using System.Data.SqlClient;
using Stat.DBUtility;
using Stat.SQLServerDAL.CommonParmeters;
using Stat.SQLServerDAL.ViewItems;

namespace Stat.SQLServerDAL
{
    /// <summary>
    /// 按日统计
    /// </summary>
    internal class ViewDay : IViewDay
    {
        #region//常用

        //常用
        private const string PARM_WEBID = "@Webid";
        private const string PARM_T1 = "@t1";
        private const string PARM_T2 = "@t2";
        private const string PARM_TABLE_NAME = "@TableName";
        private const string PARM_CELLS = "@Cells";
        #endregion

        #region IViewDay 成员

        /// <summary>
        /// 按日统计
        /// </summary>
        /// <param name="model">统计模型</param>
        /// <returns>统计结果</returns>
        public List<Model.ViewDay> Get(StatInfo model)
        {
            // Unlike the other readers this one sends no table name; the procedure receives only
            // the site, dates and column list.
            model.Cells = "pvCount,ipCount,cusCount,newCount,timCount,otimCount,vYear,vMonth,vDay";
            SqlParameter[] sqlParams = SetParmeters(model.WebID, null, model.Cells, model.StartTime, model.EndTime);
            return GetList(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_ViewDayLoadByWebid", sqlParams));
        }

        /// <summary>
        /// PV排名
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public List<Model.ViewDay> Rank(DateTime dt)
        {
            // The year comes from yesterday's date, not from dt, so on the first day of a year
            // this reads the previous year's table.
            string tableName = "Stat_ViewDay_" + DateTime.Now.AddDays(-1).Year;
            // WebID 0 and dt fill the unused slots because every parameter in the array is always
            // sent (a DateTime parameter cannot carry DateTime.MinValue).
            SqlParameter[] sqlParams = SetParmeters(0, tableName, null, dt, dt);
            return GetList(SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, "Stat_ViewDay_Rank", sqlParams));
        }

        /// <summary>
        /// 获取当日点击的明细数据
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public List<ViewItem_Int> GetViewClick_TodayExact(StatInfo model)
        {
            string tableName = "View_" + model.StartTime.Year + "_" + model.StartTime.Month + "_" + model.StartTime.Day;
            // At most 2000 rows are fetched, and both dates are sent along with the day table
            // taken from StartTime.
            SqlParameter[] sqlParams = SetParmeters(model.WebID, tableName, "top 2000 id,IsAlexa,ip,mac,View_Alone", model.StartTime, model.EndTime);
            var table = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure, "Stat_ViewClick_TodayExact_Get", sqlParams);
            // Rows are passed on keyed on the IsAlexa column.
            return GetInt.GetList(table, "IsAlexa");
        }

        #endregion
        #region//方法

        /// <summary>
        /// 获取参数值
        /// </summary>
        /// <returns></returns>
        private static SqlParameter[] GetParmeters()
        {
            // GetParmeters and SetParmeters must agree on this order: webid, t1, t2, table name,
            // cells.
            SqlParameter[] parameters = 
            {
                new SqlParameter(PARM_WEBID,SqlDbType.Int),
				new SqlParameter(PARM_T1,SqlDbType.DateTime),
				new SqlParameter(PARM_T2,SqlDbType.DateTime),
				new SqlParameter(PARM_TABLE_NAME,SqlDbType.NVarChar),
                new SqlParameter(PARM_CELLS,SqlDbType.NVarChar)
            };
            return parameters;
        }

        /// <summary>
        /// 设置返回
        /// </summary>
        /// <param name="webid"></param>
        /// <param name="tableName"></param>
        /// <param name="Cells"></param>
        /// <param name="t1"></param>
        /// <param name="t2"></param>
        /// <returns></returns>
        private static SqlParameter[] SetParmeters(int webid, string tableName, string Cells, DateTime t1, DateTime t2)
        {
            SqlParameter[] parm = GetParmeters();
            parm[0].Value = webid;
            parm[1].Value = t1;
            parm[2].Value = t2;
            parm[3].Value = tableName;
            parm[4].Value = Cells;
            return parm;
        }


        /// <summary>
        /// 获取统计信息集合
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        private List<Model.ViewDay> GetList(DataTable table)
        {
            List<Model.ViewDay> viewDayList = new List<Model.ViewDay>();
            // A null table yields an empty list.
            if (table != null)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    viewDayList.Add(GetModel(table.Rows[i]));
                }
            }
            return viewDayList;
        }

        /// <summary>
        /// 实体类赋值
        /// </summary>
        /// <param name="dr"></param>
        /// <returns></returns>
        private Model.ViewDay GetModel(DataRow dr)
        {
            Model.ViewDay statModel = new Model.ViewDay();
            // Columns are copied only when present and non-null, so Get and Rank can return
            // different column sets through the same mapper.
            if (dr.Table.Columns.Contains("id") && !Convert.IsDBNull(dr["id"]))
            {
                statModel.id = Convert.ToInt32(dr["id"]);
            }
            if (dr.Table.Columns.Contains("Webid") && !Convert.IsDBNull(dr["Webid"]))
            {
                statModel.Webid = Convert.ToInt32(dr["Webid"]);
            }
            if (dr.Table.Columns.Contains("pvCount") && !Convert.IsDBNull(dr["pvCount"]))
            {
                statModel.pvCount = Convert.ToInt32(dr["pvCount"]);
            }
            if (dr.Table.Columns.Contains("ipCount") && !Convert.IsDBNull(dr["ipCount"]))
            {
                statModel.ipCount = Convert.ToInt32(dr["ipCount"]);
            }
            if (dr.Table.Columns.Contains("cusCount") && !Convert.IsDBNull(dr["cusCount"]))
            {
                statModel.cusCount = Convert.ToInt32(dr["cusCount"]);
            }
            if (dr.Table.Columns.Contains("newCount") && !Convert.IsDBNull(dr["newCount"]))
            {
                statModel.newCount = Convert.ToInt32(dr["newCount"]);
            }
            if (dr.Table.Columns.Contains("timCount") && !Convert.IsDBNull(dr["timCount"]))
            {
                statModel.timCount = Convert.ToInt32(dr["timCount"]);
            }
            if (dr.Table.Columns.Contains("otimCount") && !Convert.IsDBNull(dr["otimCount"]))
            {
                statModel.otimCount = Convert.ToInt32(dr["otimCount"]);
            }
            if (dr.Table.Columns.Contains("vYear") && !Convert.IsDBNull(dr["vYear"]))
            {
                statModel.vYear = Convert.ToInt32(dr["vYear"]);
            }
            if (dr.Table.Columns.Contains("vMonth") && !Convert.IsDBNull(dr["vMonth"]))
            {
                // vMonth and vWeekday are read as bytes; a value above 255 makes Convert.ToByte
                // throw OverflowException.
                statModel.vMonth = Convert.ToByte(dr["vMonth"]);
            }
            if (dr.Table.Columns.Contains("vDay") && !Convert.IsDBNull(dr["vDay"]))
            {
                statModel.vDay = Convert.ToInt32(dr["vDay"]);
            }

            if (dr.Table.Columns.Contains("vWeek") && !Convert.IsDBNull(dr["vWeek"]))
            {
                statModel.vWeek = Convert.ToInt32(dr["vWeek"]);
            }
            if (dr.Table.Columns.Contains("vWeekday") && !Convert.IsDBNull(dr["vWeekday"]))
            {
                statModel.vWeekday = Convert.ToByte(dr["vWeekday"]);
            }
            if (dr.Table.Columns.Contains("vDate") && !Convert.IsDBNull(dr["vDate"]))
            {
                // vDate must convert to DateTime; a non-date value throws.
                statModel.vDate = Convert.ToDateTime(dr["vDate"]);
            }
            if (dr.Table.Columns.Contains("IsWeek") && !Convert.IsDBNull(dr["IsWeek"]))
            {
                statModel.IsWeek = Convert.ToInt32(dr["IsWeek"]);
            }
            if (dr.Table.Columns.Contains("IsWeekDay") && !Convert.IsDBNull(dr["IsWeekDay"]))
            {
                statModel.IsWeekDay = Convert.ToInt32(dr["IsWeekDay"]);
            }
            if (dr.Table.Columns.Contains("IsMonth") && !Convert.IsDBNull(dr["IsMonth"]))
            {
                statModel.IsMonth = Convert.ToInt32(dr["IsMonth"]);
            }
            if (dr.Table.Columns.Contains("IsYear") && !Convert.IsDBNull(dr["IsYear"]))
            {
                statModel.IsYear = Convert.ToInt32(dr["IsYear"]);
            }
            if (dr.Table.Columns.Contains("WebName") && !Convert.IsDBNull(dr["WebName"]))
            {
                statModel.WebName = dr["WebName"].ToString();
            }
            if (dr.Table.Columns.Contains("WebUrl") && !Convert.IsDBNull(dr["WebUrl"]))
            {
                statModel.WebUrl = dr["WebUrl"].ToString();
            }
            return statModel;
        }

        #endregion
    }
}
