/*
 * Counts page views per page name for one day. Every record is one view, and records sharing an
 * ItemName form one row whose Percent is its share of all records. An empty StatItem is added
 * first and later receives the sum of all views, so it serves as the total row.
 */
using Stat.BLL.Analyze;
using Stat.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using Stat.BLL.CacheReport;

namespace Stat.BLL.Report
{
    public class Rp_vPage
    {
        public Rp_vPage()
        {
        }

        public static List<StatItem> SingleDay(List<ViewItem_String> viewList)
        {
            List<StatItem> listReturn = new List<StatItem>();
            listReturn.Add(new StatItem());
            if (viewList != null && viewList.Count > 0)
            {
                var list = viewList.Distinct(new Compare<ViewItem_String>((x, y) => x != null && y != null && x.ItemName == y.ItemName)).ToList();
                foreach (var item in list)
                {
                    StatItem row = new StatItem();
                    row.Name = item.ItemName;
                    var items = viewList.FindAll(x => x.ItemName == row.Name);
                    if (items == null || items.Count == 0) continue;
                    row.PvCount = items.Count;
                    row.Percent = Convert.ToSingle(row.PvCount) / viewList.Count * 100;
                    listReturn.Add(row);
                }
                // Index 0 still holds 0 at this point, so the sum covers only the page rows.
                listReturn[0].PvCount = listReturn.Sum(x => x.PvCount);
            }
            // Each page row has at least one view, so with two or more pages the total is strictly
            // larger than any row, and the sort keeps it at index 0.
            if (listReturn.Count > 2)
            {
                listReturn.Sort((x, y) => y.PvCount.CompareTo(x.PvCount));//降序
            }
            return listReturn;
        }

    }
}
