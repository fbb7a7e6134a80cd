/*
 * Turns raw search-engine visit records into keyword report rows. SingleDay groups one day's
 * visits by engine and keyword. It counts every record as a page view, and distinct ip and mac
 * values as IPs and visitors. MultiDay merges already-built rows by keyword alone and sums their
 * counts. Both methods derive PerPV and Percent for each row, sort the rows by page views in
 * descending order and put an aggregate row at index 0, which is returned even when the input is
 * null or empty.
 */
using Stat.BLL.Analyze;
using Stat.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Stat.BLL.CacheReport;

namespace Stat.BLL.Report
{
    public class Rp_ViewKeyword
    {
        public Rp_ViewKeyword()
        {
        }
        #region sort
        /// <summary>
        /// Each distinct (SoID, soKeyWord) pair becomes one row. FindAll then gathers that row's
        /// records from the full list, so every duplicate record still counts as a page view.
        /// </summary>
        public static List<StatItem> SingleDay(List<ViewItem_Engine> viewList)
        {
            List<StatItem> listReturn = new List<StatItem>();
            StatItem totalItem = new StatItem();
            if (viewList != null && viewList.Count > 0)
            {
                List<ViewItem_Engine> distinctList = viewList.Distinct(new Compare<ViewItem_Engine>((x, y) => x != null && y != null && x.soKeyWord == y.soKeyWord && x.SoID == y.SoID)).ToList();
                foreach (ViewItem_Engine item in distinctList)
                {
                    StatItem row = new StatItem();
                    row.EngineID = item.SoID;
                    row.EngineKeyword = item.soKeyWord;
                    var items = viewList.FindAll(x => x.SoID == row.EngineID && x.soKeyWord == row.EngineKeyword);
                    row.PvCount = items.Count;
                    // IpCount and UvCount count distinct ip and mac values within this engine and
                    // keyword row only.
                    var folderIp = items.Distinct(new Compare<ViewItem_Engine>((x, y) => x != null && y != null && x.ip == y.ip));
                    row.IpCount = folderIp.ToList().Count;
                    var folderMac = items.Distinct(new Compare<ViewItem_Engine>((x, y) => x != null && y != null && x.mac == y.mac));
                    row.UvCount = folderMac.ToList().Count;
                    // Page views per visitor, dividing by 1 when no visitor was counted; for
                    // example, 3 views from 2 macs give 1.5.
                    row.PerPV = Convert.ToSingle(row.PvCount) / (row.UvCount == 0 ? 1 : row.UvCount);
                    // Share of all the day's records: with 4 records of which 3 match this row,
                    // Percent is 3 / 4 * 100 = 75. viewList is non-empty here, so the divisor is
                    // at least 1.
                    row.Percent = Convert.ToSingle(row.PvCount) / viewList.Count * 100;
                    listReturn.Add(row);
                }

                totalItem.PvCount = listReturn.Sum(x => x.PvCount);
                totalItem.IpCount = listReturn.Sum(x => x.IpCount);
                // The totals add up the per-row counts rather than recounting distinct ip or mac
                // values over the whole day, so a mac seen under two keywords adds 2.
                totalItem.UvCount = listReturn.Sum(x => x.UvCount);
                totalItem.PerPV = Convert.ToSingle(totalItem.PvCount) / (totalItem.UvCount == 0 ? 1 : totalItem.UvCount);
            }
            // The sort runs before the total row is inserted, so the total always ends up at index
            // 0; its Percent keeps its default value.
            listReturn.Sort((x, y) => y.PvCount.CompareTo(x.PvCount));
            listReturn.Insert(0, totalItem);
            return listReturn;
        }
        /// <summary>
        /// The input rows may come from several days and engines. They merge on EngineKeyword
        /// alone, so the result rows carry no EngineID.
        /// </summary>
        public static List<StatItem> MultiDay(List<StatItem> viewList)
        {
            List<StatItem> listReturn = new List<StatItem>();
            StatItem totalItem = new StatItem();
            if (viewList != null && viewList.Count > 0)
            {
                // Totals are taken from the input rows before grouping, and each row's Percent
                // below divides by this total, using 1 when the total is 0.
                totalItem.PvCount = viewList.Sum(x => x.PvCount);
                totalItem.IpCount = viewList.Sum(x => x.IpCount);
                totalItem.UvCount = viewList.Sum(x => x.UvCount);
                totalItem.PerPV = Convert.ToSingle(totalItem.PvCount) / (totalItem.UvCount == 0 ? 1 : totalItem.UvCount);
                var distinctList = viewList.Distinct(new Compare<StatItem>((x, y) => x != null && y != null && x.EngineKeyword == y.EngineKeyword)).ToList();
                foreach (var item in distinctList)
                {
                    StatItem row = new StatItem();
                    row.EngineKeyword = item.EngineKeyword;
                    var items = viewList.FindAll(x => x.EngineKeyword == item.EngineKeyword);
                    row.PvCount = items.Sum(x => x.PvCount);
                    row.IpCount = items.Sum(x => x.IpCount);
                    row.UvCount = items.Sum(x => x.UvCount);
                    row.PerPV = Convert.ToSingle(row.PvCount) / (row.UvCount == 0 ? 1 : row.UvCount);
                    row.Percent = Convert.ToSingle(row.PvCount) / (totalItem.PvCount == 0 ? 1 : totalItem.PvCount) * 100;
                    listReturn.Add(row);
                }
            }
            // Rows are reordered by page views only when there is more than one keyword row; the
            // total row is placed at index 0 afterwards either way.
            if (listReturn.Count > 1)
            {
                listReturn.Sort((x, y) => y.PvCount.CompareTo(x.PvCount));
            }
            listReturn.Insert(0, totalItem);
            return listReturn;
        }
        #endregion
    }
}
