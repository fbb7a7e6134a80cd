/*
 * Converts a DataTable of visit rows into ViewItem_String models, with the caller naming the
 * column that supplies ItemName. GetList walks every row, and GetModel copies id, the named
 * column, View_Alone, ip, mac and Soid. Each value is copied only when its column exists and holds
 * a non-null value, so result sets with any subset of these columns map without error.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Stat.DBUtility;

namespace Stat.SQLServerDAL.ViewItems
{
    public class GetString
    {
        #region  GetString
        /// <summary>
        /// 获得浏览项目列表
        /// </summary>
        public static List<Stat.Model.ViewItem_String> GetList(DataTable table, String cellName)
        {
            List<Stat.Model.ViewItem_String> list = new List<Stat.Model.ViewItem_String>();
            if (table != null)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    list.Add(GetModel(table.Rows[i], cellName));
                }
            }
            return list;
        }

        /// <summary>
        /// 获取项目的一个实例
        /// </summary>
        private static Stat.Model.ViewItem_String GetModel(DataRow dr, String cellName)
        {
            Stat.Model.ViewItem_String model = new Stat.Model.ViewItem_String();
            if (dr.Table.Columns.Contains("id") && !Convert.IsDBNull(dr["id"]))
                model.id = Convert.ToInt32(dr["id"]);
            // The named column is read as text whatever its SQL type, so an integer 7 becomes "7".
            if (dr.Table.Columns.Contains(cellName) && !Convert.IsDBNull(dr[cellName]))
                model.ItemName = dr[cellName].ToString();
            if (dr.Table.Columns.Contains("View_Alone") && !Convert.IsDBNull(dr["View_Alone"]))
                model.View_Alone = Convert.ToInt32(dr["View_Alone"]);
            if (dr.Table.Columns.Contains("ip") && !Convert.IsDBNull(dr["ip"]))
                model.ip = dr["ip"].ToString();
            if (dr.Table.Columns.Contains("mac") && !Convert.IsDBNull(dr["mac"]))
                model.mac = dr["mac"].ToString();
            if (dr.Table.Columns.Contains("Soid") && !Convert.IsDBNull(dr["Soid"]))
                model.Soid = Convert.ToInt32(dr["Soid"]);
            return model;
        }
        #endregion
    }
}
