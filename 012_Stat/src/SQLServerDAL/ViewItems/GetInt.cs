/*
 * Turns a DataTable of visit rows into ViewItem_Int items, one per row and in row order. The
 * caller names the column whose integer value becomes ItemID, while id, View_Alone, ip, mac and
 * vDay are read by fixed names. A column absent from the table, or DBNull in a given row, leaves
 * that field at its default, and a null table yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.SQLServerDAL.ViewItems
{
    public class GetInt
    {
        public static List<Stat.Model.ViewItem_Int> GetList(DataTable table, string cellName)
        {
            List<Stat.Model.ViewItem_Int> strings = new List<Stat.Model.ViewItem_Int>();
            if (table != null)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    strings.Add(GetModel(table.Rows[i], cellName));
                }
            }
            return strings;
        }
        private static Stat.Model.ViewItem_Int GetModel(DataRow dr, string cellName)
        {
            Stat.Model.ViewItem_Int s = new Stat.Model.ViewItem_Int();
            // Convert.ToInt32 throws FormatException when a present value is not numeric, so only
            // missing or null cells are skipped quietly.
            if (dr.Table.Columns.Contains("id") && !Convert.IsDBNull(dr["id"]))
            {
                s.id = Convert.ToInt32(dr["id"]);
            }
            // DataTable column lookup by name ignores case, so a caller passing oprID still
            // matches an OprId column.
            if (dr.Table.Columns.Contains(cellName) && !Convert.IsDBNull(dr[cellName]))
            {
                s.ItemID = Convert.ToInt32(dr[cellName]);
            }
            if (dr.Table.Columns.Contains("View_Alone") && !Convert.IsDBNull(dr["View_Alone"]))
            {
                s.View_Alone = Convert.ToInt32(dr["View_Alone"]);
            }
            if (dr.Table.Columns.Contains("ip") && !Convert.IsDBNull(dr["ip"]))
            {
                s.ip = dr["ip"].ToString();
            }
            if (dr.Table.Columns.Contains("mac") && !Convert.IsDBNull(dr["mac"]))
            {
                s.mac = dr["mac"].ToString();
            }
            if (dr.Table.Columns.Contains("vDay") && !Convert.IsDBNull(dr["vDay"]))
            {
                s.vDay = Convert.ToInt32(dr["vDay"]);
            }
            return s;
        }
    }
}
