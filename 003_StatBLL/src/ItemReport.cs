/*
 * Shared helper behind the per-item reports such as browser, CLR version, colour depth, province,
 * search engine and return visits. Each caller supplies its own data-layer delegates and name
 * lookups. Control first checks the cache, then tries multi-day rows, and falls back to raw detail
 * only when none exist.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Caching;
using Stat.Model;

namespace Stat.BLL
{
    /// <summary>
    /// 按编号统计的报表(第0行为总计),缓存3秒:有多日统计结果时合计,没有时由明细按编号表统计
    /// </summary>
    internal class ItemReport
    {
        /// <param name="name">缓存名</param>
        /// <param name="model">统计条件</param>
        /// <param name="getList">多日统计结果</param>
        /// <param name="getItem">明细</param>
        /// <param name="itemArr">明细的编号表(编号,名称)</param>
        /// <param name="itemName">多日统计结果的编号转名称,不需要时为null</param>
        internal static List<StatItem> Get(string name, StatInfo model, Func<StatInfo, List<StatItem>> getList, Func<StatInfo, List<ViewItem_Int>> getItem,
            Func<List<ViewItem_Int>, string[,]> itemArr, Func<int, string> itemName)
        {
            // The key is built from the report name, site id and both times, so a different site
            // or range gives a separate entry.
            string key = "V_" + name + "_" + model.WebID + "_" + model.StartTime + "_" + model.EndTime;
            object cached = HttpContext.Current.Cache.Get(key);
            if (cached == null)
            {
                List<StatItem> list = getList(model);
                // A null or empty multi-day result means no pre-aggregated rows exist for the
                // range, so the report is computed from detail rows and the name table built from
                // them.
                if (list == null || list.Count < 1)
                {
                    List<ViewItem_Int> items = getItem(model);
                    list = Report.Rp_Int.SingleDay(items, itemArr(items));
                }
                else
                {
                    list = Report.Rp_Int.MultiDay(list);
                    //第0行为总计
                    for (int i = 1; itemName != null && i < list.Count; i++)
                    {
                        list[i].Name = itemName(list[i].ID);
                    }
                }
                // The absolute expiration is DateTime.MaxValue, so only the 3-second sliding
                // window and low priority end the entry. Every caller within that window gets the
                // same list instance, so changing it changes what other requests see.
                HttpContext.Current.Cache.Insert(key, list, null, DateTime.MaxValue, TimeSpan.FromSeconds(3), CacheItemPriority.Low, null);
                return list;
            }
            return (List<StatItem>)cached;
        }
    }
}
