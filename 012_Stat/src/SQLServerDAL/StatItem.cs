/*
 * Converts statistics result tables into lists of Model.StatItem. GetList walks each row and calls
 * GetModel. GetModel puts the caller-named key column into ID when type is 0, or into Name for any
 * other type. It then copies each known count, percentage, search engine and date column that is
 * present and non-null. A null table gives an empty list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Stat.Model;

namespace Stat.SQLServerDAL
{
    /// <summary>
    /// 统计结果项
    /// </summary>
    public class StatItem
    {
        /// <summary>
        /// 绑定结果数据
        /// </summary>
        /// <param name="table">结果表</param>
        /// <param name="cellName">列名称</param>
        /// <param name="type">类型：0为int，1为string</param>
        /// <returns>统计模型集合</returns>
        internal static List<Model.StatItem> GetList(DataTable table, string cellName, int type)
        {
            // Always returns a list, possibly empty, so callers need no null check.
            List<Model.StatItem> viewTrendModelList = new List<Model.StatItem>();
            if (table != null)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    viewTrendModelList.Add(GetModel(table.Rows[i], cellName, type));
                }
            }
            return viewTrendModelList;
        }
        /// <summary>
        /// 数据行绑定到模型
        /// </summary>
        /// <param name="dr">数据行</param>
        /// <param name="cellName">列名</param>
        /// <param name="type">类型</param>
        /// <returns>统计项</returns>
        private static Model.StatItem GetModel(DataRow dr, string cellName, int type)
        {
            Model.StatItem statModel = new Model.StatItem();
            //根据类型给ID或Name赋值
            if (type == 0)
            {
                // Any type other than 0 takes the else branch, so the key is read as text there.
                if (dr.Table.Columns.Contains(cellName) && !Convert.IsDBNull(dr[cellName]))
                {
                    // A non-numeric key with type 0 makes Convert.ToInt32 throw.
                    statModel.ID = Convert.ToInt32(dr[cellName]);
                }
            }
            else
            {
                if (dr.Table.Columns.Contains(cellName) && !Convert.IsDBNull(dr[cellName]))
                {
                    statModel.Name = dr[cellName].ToString();
                }
            }
            // DataTable column lookups fall back to a case-insensitive match, so "pvCount" here
            // finds the same column as "PvCount" and as the lowercase names in the callers' Cells
            // lists.
            if (dr.Table.Columns.Contains("pvCount") && !Convert.IsDBNull(dr["PvCount"]))
            {
                statModel.PvCount = Convert.ToInt32(dr["PvCount"]);
            }
            if (dr.Table.Columns.Contains("IpCount") && !Convert.IsDBNull(dr["IpCount"]))
            {
                statModel.IpCount = Convert.ToInt32(dr["IpCount"]);
            }
            if (dr.Table.Columns.Contains("UvCount") && !Convert.IsDBNull(dr["UvCount"]))
            {
                statModel.UvCount = Convert.ToInt32(dr["UvCount"]);
            }
            if (dr.Table.Columns.Contains("NuvCount") && !Convert.IsDBNull(dr["NuvCount"]))
            {
                statModel.NuvCount = Convert.ToInt32(dr["NuvCount"]);
            }
            if (dr.Table.Columns.Contains("TimCount") && !Convert.IsDBNull(dr["TimCount"]))
            {
                statModel.TimCount = Convert.ToInt32(dr["TimCount"]);
            }
            if (dr.Table.Columns.Contains("OtimCount") && !Convert.IsDBNull(dr["OtimCount"]))
            {
                statModel.OtimCount = Convert.ToInt32(dr["OtimCount"]);
            }
            if (dr.Table.Columns.Contains("KeyCount") && !Convert.IsDBNull(dr["KeyCount"]))
            {
                statModel.KeyCount = Convert.ToInt32(dr["KeyCount"]);
            }
            if (dr.Table.Columns.Contains("Soid") && !Convert.IsDBNull(dr["Soid"]))
            {
                // The Soid column fills EngineID and the soKeyWord column fills EngineKeyword.
                statModel.EngineID = Convert.ToInt32(dr["Soid"]);
            }
            if (dr.Table.Columns.Contains("soKeyWord") && !Convert.IsDBNull(dr["soKeyWord"]))
            {
                statModel.EngineKeyword = dr["soKeyWord"].ToString();
            }
            if (dr.Table.Columns.Contains("PerPV") && !Convert.IsDBNull(dr["PerPV"]))
            {
                // PerPV and Percent are read as doubles; the other counters are read as Int32.
                statModel.PerPV = Convert.ToDouble(dr["PerPV"]);
            }
            if (dr.Table.Columns.Contains("Percent") && !Convert.IsDBNull(dr["Percent"]))
            {
                statModel.Percent = Convert.ToDouble(dr["Percent"]);
            }
            // Vyear, Vmonth and Vday come from the vYear, vMonth and vDay columns through the same
            // case-insensitive lookup.
            if (dr.Table.Columns.Contains("Vyear") && !Convert.IsDBNull(dr["Vyear"]))
            {
                statModel.Vyear = Convert.ToInt32(dr["Vyear"]);
            }
            if (dr.Table.Columns.Contains("Vmonth") && !Convert.IsDBNull(dr["Vmonth"]))
            {
                statModel.Vmonth = Convert.ToInt32(dr["Vmonth"]);
            }
            if (dr.Table.Columns.Contains("Vday") && !Convert.IsDBNull(dr["Vday"]))
            {
                statModel.Vday = Convert.ToInt32(dr["Vday"]);
            }
            return statModel;
        }
    }
}
