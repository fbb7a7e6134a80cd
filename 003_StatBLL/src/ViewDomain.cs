/*
 * Builds referring-domain statistics for a site and time range, and keeps each result in the
 * ASP.NET cache for a short time. Get looks in the cache first. On a miss it reads rows from the
 * data layer, or uses GetItem's rows when none come back, and runs them through the report
 * formatter. It then gives unnamed entries a fixed direct-visit label before caching the list.
 * DataList separately turns a DataTable into StatItem objects by column position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Stat.Model;
using System.Web;

namespace Stat.BLL
{
    /// <summary>
    /// 页面信息查看
    /// </summary>
    public class ViewDomain
    {
        /// <summary>
        /// Created once when the type is first used and shared by every call, so all requests use
        /// the same data-layer instance.
        /// </summary>
        static readonly Stat.IDAL.IViewDomain dal = Stat.DALFactory.AbstractFactory.GetInstance().CreateViewDomain();
        /// <summary>
        /// 获取页面统计信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static List<StatItem> Get(StatInfo model)
        {
            // Each site and time range gets its own entry, and two requests share a result only
            // when WebID and both bounds convert to the same text.
            string cacheKey = "V_Domain_" + model.WebID + "_" + model.StartTime + "_" + model.EndTime;
            object objModel = HttpContext.Current.Cache.Get(cacheKey);
            if (objModel == null)
            {
                List<StatItem> list = dal.GetList(model);
                // A null or empty result switches to the GetItem rows, which are formatted with
                // SingleDay instead of MultiDay.
                if (list == null || list.Count < 1)
                    list = Report.Rp_String.SingleDay(GetItem(model));
                else
                    list = Report.Rp_String.MultiDay(list);
                foreach (StatItem item in list)
                {
                    // Null names and names under two characters, such as "" or "-", both end up
                    // with the direct-visit or bookmark label.
                    item.Name = item.Name ?? "直接输入域名或书签";
                    item.Name = item.Name.Length < 2 ? "直接输入域名或书签" : item.Name;
                }
                // DateTime.MaxValue turns off absolute expiry, so the entry is dropped after ten
                // seconds without access, or earlier under memory pressure because its priority is
                // Low.
                HttpContext.Current.Cache.Insert(cacheKey, list, null, DateTime.MaxValue, TimeSpan.FromSeconds(10), System.Web.Caching.CacheItemPriority.Low, null);
                return list;
            }
            return (List<StatItem>)objModel;
        }
        /// <summary>
        /// 获取页面日访信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        internal static List<ViewItem_String> GetItem(StatInfo model)
        {
            return dal.GetItem(model);
        }

    }
    /// <summary>
    /// DataTable to IList
    /// </summary>
    public class DataList
    {
        /// <summary>
        /// Columns are read by position in the order ID, Name, KeyCount, PvCount, IpCount, UvCount,
        /// PerPV, Percent. A missing column or DBNull leaves that property at its default, so a
        /// three-column row fills only ID, Name and KeyCount.
        /// </summary>
        private static StatItem GetEngine(DataRow row)
        {
            StatItem entity = new StatItem();
            // A null row yields an empty StatItem rather than null.
            if (row != null)
            {
                if (row.Table.Columns.Count > 0 && !Convert.IsDBNull(row[0]))
                {
                    entity.ID = Convert.ToInt32(row[0]);
                }
                if (row.Table.Columns.Count > 1 && !Convert.IsDBNull(row[1]))
                {
                    entity.Name = Convert.ToString(row[1]);
                }
                if (row.Table.Columns.Count > 2 && !Convert.IsDBNull(row[2]))
                {
                    entity.KeyCount = Convert.ToInt32(row[2]);
                }
                if (row.Table.Columns.Count > 3 && !Convert.IsDBNull(row[3]))
                {
                    entity.PvCount = Convert.ToInt32(row[3]);
                }
                if (row.Table.Columns.Count > 4 && !Convert.IsDBNull(row[4]))
                {
                    entity.IpCount = Convert.ToInt32(row[4]);
                }
                if (row.Table.Columns.Count > 5 && !Convert.IsDBNull(row[5]))
                {
                    entity.UvCount = Convert.ToInt32(row[5]);
                }
                if (row.Table.Columns.Count > 6 && !Convert.IsDBNull(row[6]))
                {
                    entity.PerPV = Convert.ToDouble(row[6]);
                }
                if (row.Table.Columns.Count > 7 && !Convert.IsDBNull(row[7]))
                {
                    entity.Percent = Convert.ToDouble(row[7]);
                }
            }
            return entity;
        }

        /// <summary>
        /// A null table gives an empty list; otherwise the list holds one item per row, in row
        /// order.
        /// </summary>
        internal static IList<StatItem> GetEngine(DataTable table)
        {
            IList<StatItem> list = new List<StatItem>();
            if (table != null)
            {
                for (int i = 0; i < table.Rows.Count; i++)
                {
                    list.Add(GetEngine(table.Rows[i]));
                }
            }
            return list;
        }
    }
}
