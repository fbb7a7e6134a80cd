/*
 * Search-engine report built two ways. SingleDay counts raw detail rows, one per page view.
 * MultiDay sums stored per-engine and per-keyword rows. Both return one row per engine sorted by
 * page views, highest first, with a totals row at index 0; that row stays all-zero for null or
 * empty input.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Stat.Model;

namespace Stat.BLL.Report
{
    /// <summary>
    /// 搜索引擎报表:按搜索引擎合计,第0行为总计
    /// </summary>
    public class Rp_Engine
    {
        /// <summary>
        /// 由当天的搜索明细按搜索引擎统计
        /// </summary>
        public static List<StatItem> SingleDay(List<ViewItem_Engine> viewList)
        {
            List<StatItem> listReturn = new List<StatItem>();
            StatItem totalItem = new StatItem();
            if (viewList != null && viewList.Count > 0)
            {
                // Keeps one representative per SoID, used only to list the engines. For example,
                // detail rows with SoID 1, 1 and 2 give engines 1 and 2.
                List<ViewItem_Engine> distinctList = viewList.Distinct(new Compare<ViewItem_Engine>((x, y) => x != null && y != null && x.SoID == y.SoID)).ToList();
                foreach (ViewItem_Engine item in distinctList)
                {
                    StatItem row = new StatItem();
                    row.EngineID = item.SoID;
                    row.Name = Stat.Items.Engine.NumberToEngine(item.SoID.ToString());
                    var items = viewList.FindAll(x => x.SoID == row.EngineID);
                    // Each detail row is one page view, so the row count is PV. Keywords, IPs and
                    // Mac values are counted as distinct values within this engine.
                    row.PvCount = items.Count;
                    row.KeyCount = items.Distinct(new Compare<ViewItem_Engine>((x, y) => x != null && y != null && x.soKeyWord == y.soKeyWord)).Count();
                    row.IpCount = items.Distinct(new Compare<ViewItem_Engine>((x, y) => x != null && y != null && x.ip == y.ip)).Count();
                    row.UvCount = items.Distinct(new Compare<ViewItem_Engine>((x, y) => x != null && y != null && x.mac == y.mac)).Count();
                    // Page views per distinct Mac, with 1 as divisor when there are none. For
                    // example, 10 rows from 4 Macs gives 2.5.
                    row.PerPV = Convert.ToSingle(row.PvCount) / (row.UvCount == 0 ? 1 : row.UvCount);
                    // Share of all detail rows; viewList.Count cannot be zero here because empty
                    // input was excluded. For example, 10 of 40 gives 25.
                    row.Percent = Convert.ToSingle(row.PvCount) / viewList.Count * 100;
                    listReturn.Add(row);
                }
                // Totals are sums of the per-engine distinct counts, so an IP seen under two
                // engines counts twice.
                totalItem.KeyCount = listReturn.Sum(x => x.KeyCount);
                totalItem.PvCount = listReturn.Sum(x => x.PvCount);
                totalItem.IpCount = listReturn.Sum(x => x.IpCount);
                totalItem.UvCount = listReturn.Sum(x => x.UvCount);
                totalItem.PerPV = Convert.ToSingle(totalItem.PvCount) / (totalItem.UvCount == 0 ? 1 : totalItem.UvCount);
            }
            listReturn.Sort((x, y) => y.PvCount.CompareTo(x.PvCount));
            // Sorting happens before the total is inserted, so the total stays first. Empty input
            // yields only the zero total.
            listReturn.Insert(0, totalItem);
            return listReturn;
        }

        /// <summary>
        /// 由多天的搜索引擎及关键字统计结果按搜索引擎合计
        /// </summary>
        public static List<StatItem> MultiDay(List<StatItem> viewList)
        {
            List<StatItem> listReturn = new List<StatItem>();
            StatItem totalItem = new StatItem();
            if (viewList != null && viewList.Count > 0)
            {
                // Totals are summed from the input rows first so that each engine's percent can
                // use them.
                totalItem.PvCount = viewList.Sum(x => x.PvCount);
                totalItem.IpCount = viewList.Sum(x => x.IpCount);
                totalItem.UvCount = viewList.Sum(x => x.UvCount);
                totalItem.PerPV = Convert.ToSingle(totalItem.PvCount) / (totalItem.UvCount == 0 ? 1 : totalItem.UvCount);
                var distinctList = viewList.Distinct(new Compare<StatItem>((x, y) => x != null && y != null && x.EngineID == y.EngineID)).ToList();
                foreach (var item in distinctList)
                {
                    StatItem row = new StatItem();
                    row.EngineID = item.EngineID;
                    row.Name = Stat.Items.Engine.NumberToEngine(item.EngineID.ToString());
                    var items = viewList.FindAll(x => x.EngineID == item.EngineID);
                    // Keywords are counted as distinct EngineKeyword values among this engine's
                    // rows. PV, IP and UV are plain sums of the stored counts.
                    row.KeyCount = items.Distinct(new Compare<StatItem>((x, y) => x != null && y != null && x.EngineKeyword == y.EngineKeyword)).Count();
                    row.PvCount = items.Sum(x => x.PvCount);
                    row.IpCount = items.Sum(x => x.IpCount);
                    row.UvCount = items.Sum(x => x.UvCount);
                    row.PerPV = Convert.ToSingle(row.PvCount) / (row.UvCount == 0 ? 1 : row.UvCount);
                    // For example, engine PV 30 of total 120 gives 25; a zero total uses 1 as
                    // divisor.
                    row.Percent = Convert.ToSingle(row.PvCount) / (totalItem.PvCount == 0 ? 1 : totalItem.PvCount) * 100;
                    listReturn.Add(row);
                }
                // The keyword total is the sum of the per-engine distinct keyword counts.
                totalItem.KeyCount = listReturn.Sum(x => x.KeyCount);
            }
            listReturn.Sort((x, y) => y.PvCount.CompareTo(x.PvCount));
            listReturn.Insert(0, totalItem);
            return listReturn;
        }
    }
}
