/*
 * Turns the rows of a DataTable into Stat.Model.Online objects. The public static GetPvIpUv walks
 * the rows, and GetOnline maps each one, renaming columns along the way: ipno to Id, IPinfo to
 * Address, Area1 to Area and Tele to ISP.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Stat.DBUtility;
using Stat.Model;


namespace Stat.SQLServerDAL.ViewItems
{
    public class Online
    {
        /// <summary>
        /// A null table yields an empty list; rows keep their table order.
        /// </summary>
        public static List<Stat.Model.Online> GetPvIpUv(DataTable table)
        {
            List<Stat.Model.Online> list = new List<Stat.Model.Online>();
            if (table != null)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    list.Add(GetOnline(table.Rows[i]));
                }
            }
            return list;
        }

        /// <summary>
        /// Every column is optional, so a missing column or a DBNull leaves that field at its
        /// default, and tables with any subset of these columns can be mapped.
        /// </summary>
        private static Stat.Model.Online GetOnline(DataRow row)
        {
            Stat.Model.Online model = new Stat.Model.Online();
            if (row != null)
            {
                // Convert.ToInt32 throws OverflowException for a value above Int32.MaxValue, such
                // as 3000000000.
                if (row.Table.Columns.Contains("ipno") && !Convert.IsDBNull(row["ipno"]))
                {
                    model.Id = Convert.ToInt32(row["ipno"]);
                }
                if (row.Table.Columns.Contains("IP") && !Convert.IsDBNull(row["IP"]))
                {
                    model.IP =row["IP"].ToString();
                }
                if (row.Table.Columns.Contains("IPinfo") && !Convert.IsDBNull(row["IPinfo"]))
                {
                    model.Address = row["IPinfo"].ToString();
                }
                if (row.Table.Columns.Contains("Area1") && !Convert.IsDBNull(row["Area1"]))
                {
                    model.Area = row["Area1"].ToString();
                }
                if (row.Table.Columns.Contains("Tele") && !Convert.IsDBNull(row["Tele"]))
                {
                    model.ISP = row["Tele"].ToString();
                }
                if (row.Table.Columns.Contains("Mac") && !Convert.IsDBNull(row["Mac"]))
                {
                    model.Mac = row["Mac"].ToString();
                }
              
                if (row.Table.Columns.Contains("vMinute") && !Convert.IsDBNull(row["vMinute"]))
                {
                    model.vMinute = Convert.ToInt32(row["vMinute"]);
                }
            }
            return model;
        }
    }
}
