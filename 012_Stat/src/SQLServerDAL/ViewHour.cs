/*
 * Reads hourly visit statistics for a site. GetList(webid, t1, t2) runs Stat_ViewHourLoadByWebid
 * against a year table named from t1. GetList(StatInfo) runs Stat_ViewHourLoadUnionTableByWebid
 * through GetViewHour with a fixed column list. GetItem reads raw click rows from the gather
 * database that GatherID selects. Every DataTable result becomes models through GetList(DataTable)
 * and GetModel, which skip columns that are absent or NULL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using Stat.IDAL;
using Stat.DBUtility;
using Stat.SQLServerDAL.CommonParmeters;

namespace Stat.SQLServerDAL
{
    internal class ViewHour : IViewHour
    {
        #region 参数

        private const string PARM_WEBID = "@Webid";
        private const string PARM_T1 = "@t1";
        private const string PARM_T2 = "@t2";
        private const string PARM_TABLE_NAME = "@TableName";
        private const string PARM_CELLS = "@Cells";

        #endregion


        /// <summary>
        /// 读取日小时统计
        /// </summary>
        /// <param name="webid"></param>
        /// <param name="t1"></param>
        /// <param name="t2"></param>
        /// <returns></returns>
        public List<Stat.Model.ViewHour> GetList(int webid, DateTime t1, DateTime t2)
        {
            // Passing null for cells leaves @Cells with a null Value.
            var para = SetParmeter(webid, t1, t2,null);

            DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure, 
                "Stat_ViewHourLoadByWebid", para);

            return GetList(dt);
        }

        #region 调用数据库存储过程得到数据表

        /// <summary>
        /// 设置参数
        /// </summary>
        /// <param name="webid"></param>
        /// <param name="t1"></param>
        /// <param name="t2"></param>
        /// <param name="cells"></param>
        /// <returns></returns>
        private static SqlParameter[] SetParmeter(int webid, DateTime t1, DateTime t2, string cells)
        {
            // The indexes below follow the order in GetParmeter: 0 webid, 1 t1, 2 t2, 3 table
            // name, 4 cells.
            SqlParameter[] parameters = GetParmeter();
            parameters[0].Value = webid;
            parameters[1].Value = t1;
            parameters[2].Value = t2;
            // The table comes from t1's year alone. If t1 is in year Y and t2 in Y+1,
            // Stat_ViewHour_Y is still the only table named.
            parameters[3].Value = "Stat_ViewHour_" + t1.Year;
            parameters[4].Value = cells;

            return parameters;
        }

        private static SqlParameter[] GetParmeter()
        {
            SqlParameter[] parameters = new[]{ 
			        new SqlParameter(PARM_WEBID,SqlDbType.Int), 
                    new SqlParameter(PARM_T1,SqlDbType.DateTime),
                    new SqlParameter(PARM_T2,SqlDbType.DateTime),
                    new SqlParameter(PARM_TABLE_NAME,SqlDbType.NVarChar),
                    new SqlParameter(PARM_CELLS,SqlDbType.NVarChar)
            };
            return parameters;
        }

        #region
        /// <summary>
        /// 取得访问小时统计数据
        /// </summary>
        /// <param name="model">统计搜索Info</param>
        /// <returns></returns>
        public List<Stat.Model.ViewHour> GetList(Stat.Model.StatInfo model)
        {
            // This list names no id, vYear or vMonth. If the result lacks them, GetModel leaves
            // those fields at their defaults.
            string cells = "pvCount,ipCount,cusCount,newCount,timCount,otimCount,vDay,vHour";
                                        
            return GetViewHour(model.WebID, cells, model.StartTime, model.EndTime);
        }
        /// <summary>
        /// 得到访问小时统计
        /// </summary>
        /// <param name="webid"></param>
        /// <param name="cells"></param>
        /// <param name="t1"></param>
        /// <param name="t2"></param>
        /// <returns></returns>
        private List<Stat.Model.ViewHour> GetViewHour(int webid, string cells, DateTime t1, DateTime t2)
        {
            // There are four parameters and no @TableName, unlike GetParmeter. Choosing the table
            // is left to the procedure.
            SqlParameter[] parameters = new[]{ 
			        new SqlParameter(PARM_WEBID,SqlDbType.Int), 
                    new SqlParameter(PARM_T1,SqlDbType.DateTime),
                    new SqlParameter(PARM_T2,SqlDbType.DateTime),
                    new SqlParameter(PARM_CELLS,SqlDbType.NVarChar)
            };
            parameters[0].Value = webid;
            parameters[1].Value = t1;
            parameters[2].Value = t2;
            parameters[3].Value = cells;

            // The rows go through the same GetList(DataTable) mapping as the other overload.
            DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringMaster, CommandType.StoredProcedure,
                "Stat_ViewHourLoadUnionTableByWebid", parameters);

            return GetList(dt);
        }

        #endregion
        #endregion

        #region DataTable to Entity
        /// <summary>
        /// DataTable To Entity
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        public static List<Stat.Model.ViewHour> GetList(DataTable table)
        {
            // A null table gives an empty list, never null.
            List<Stat.Model.ViewHour> list = new List<Stat.Model.ViewHour>();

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
        /// 由DataRow信息构建访问小时实体对象
        /// </summary>
        /// <param name="dr">访问DataRow</param>
        /// <returns>访问小时实体对象</returns>		
        private static Stat.Model.ViewHour GetModel(DataRow dr)
        {
            Stat.Model.ViewHour vht = new Stat.Model.ViewHour();

            // The Columns.Contains checks let one mapper serve result sets with different column
            // lists. Absent or NULL columns leave the field at 0.
            if (dr.Table.Columns.Contains("id") && !Convert.IsDBNull(dr["id"]))
                vht.id = Convert.ToInt32(dr["id"]);

            if (dr.Table.Columns.Contains("pvCount") && !Convert.IsDBNull(dr["pvCount"]))
                vht.pvCount = Convert.ToInt32(dr["pvCount"]);

            if (dr.Table.Columns.Contains("ipCount") && !Convert.IsDBNull(dr["ipCount"]))
                vht.ipCount = Convert.ToInt32(dr["ipCount"]);

            if (dr.Table.Columns.Contains("cusCount") && !Convert.IsDBNull(dr["cusCount"]))
                vht.cusCount = Convert.ToInt32(dr["cusCount"]);

            if (dr.Table.Columns.Contains("newCount") && !Convert.IsDBNull(dr["newCount"]))
                vht.newCount = Convert.ToInt32(dr["newCount"]);

            if (dr.Table.Columns.Contains("timCount") && !Convert.IsDBNull(dr["timCount"]))
                vht.timCount = Convert.ToInt32(dr["timCount"]);

            if (dr.Table.Columns.Contains("otimCount") && !Convert.IsDBNull(dr["otimCount"]))
                vht.otimCount = Convert.ToInt32(dr["otimCount"]);



            if (dr.Table.Columns.Contains("vYear") && !Convert.IsDBNull(dr["vYear"]))
                vht.vYear = Convert.ToInt32(dr["vYear"]);

            if (dr.Table.Columns.Contains("vMonth") && !Convert.IsDBNull(dr["vMonth"]))
                vht.vMonth = Convert.ToInt32(dr["vMonth"]);

            if (dr.Table.Columns.Contains("vDay") && !Convert.IsDBNull(dr["vDay"]))
                vht.vDay = Convert.ToInt32(dr["vDay"]);

            if (dr.Table.Columns.Contains("vHour") && !Convert.IsDBNull(dr["vHour"]))
                vht.vHour = Convert.ToInt32(dr["vHour"]);

            return vht;
        }
        #endregion

        public List<Stat.Model.ViewItem_Int> GetItem(Model.StatInfo model)
        {
            // This overwrites Cells on the caller's model, so later uses of the same object see
            // this column list.
            model.Cells = "top 30000 id,vHour,ip,mac,View_Alone";
            SqlParameter[] para = ViewItemParmeters.SetSqlParmeter(model);
            // The connection comes from model.GatherID, not the master database used by the other
            // methods here.
            DataTable dt = SqlHelper.ExecuteDataTable(SqlHelper.ConnectionStringGather(model.GatherID), CommandType.StoredProcedure,
                "Stat_ViewClickLoadByWebid", para);
            // The rows and the column name vHour are handed to ViewItems.GetInt.GetList.
            return ViewItems.GetInt.GetList(dt,"vHour");
        }
    }
}
