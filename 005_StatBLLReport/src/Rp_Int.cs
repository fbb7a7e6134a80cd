/*
 * Merges visit data into report rows: index 0 always holds a totals row, followed by one row per
 * item. MultiDay adds up rows that already carry counts, while SingleDay counts raw view records
 * against a supplied ID/name table. Both methods compute views per visitor by dividing by the
 * visitor count, using 1 when that count is zero. Both end with a descending sort by PvCount when
 * there are at least two item rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Stat.Model;

namespace Stat.BLL.Report
{
    public class Rp_Int
    {
        public static List<StatItem> MultiDay(List<StatItem> viewList)
        {
            // The totals row is added before any checks, so a null or empty input returns a list
            // holding only this default row.
            List<StatItem> rItemList = new List<StatItem>();
            rItemList.Add(new StatItem());

            if (viewList != null && viewList.Count > 0)
            {
                rItemList[0].PvCount = viewList.Sum(x => x.PvCount);
                rItemList[0].IpCount = viewList.Sum(x => x.IpCount);
                rItemList[0].UvCount = viewList.Sum(x => x.UvCount);

                // If UvCount is 0, the divisor becomes 1, so 50 views and 0 visitors give PerPV 50
                // rather than a division by zero.
                rItemList[0].PerPV = Convert.ToSingle(rItemList[0].PvCount) /
                    (rItemList[0].UvCount == 0 ? 1 : rItemList[0].UvCount);

                // This keeps one representative row for each ID, and only its ID is used
                // afterwards. The counts are then re-summed from every row with that ID.
                List<StatItem> itemList = viewList.Distinct(new Compare<StatItem>((x, y) => { if (x == null || y == null) { return false; } return x.ID == y.ID; })).ToList();
                foreach (StatItem item in itemList)
                {
                    StatItem rItem = new StatItem();
                    rItem.ID = item.ID;
                    List<StatItem> vil = viewList.FindAll(x => (x.ID == item.ID));
                    rItem.PvCount = vil.Sum(x => x.PvCount);
                    rItem.IpCount = vil.Sum(x => x.IpCount);
                    rItem.UvCount = vil.Sum(x => x.UvCount);

                    rItem.PerPV = Convert.ToSingle(rItem.PvCount) /
                        (rItem.UvCount == 0 ? 1 : rItem.UvCount);
                    // Percent is this item's share of the total views, for example 10 of 40 gives
                    // 25.
                    rItem.Percent = Convert.ToSingle(rItem.PvCount) /
                        (rItemList[0].PvCount == 0 ? 1 : rItemList[0].PvCount) * 100f;
                    rItemList.Add(rItem);
                }
            }

            // Only the item rows are sorted, so the totals row stays first.
            if (rItemList.Count > 2)
            {
                rItemList.Sort(1, rItemList.Count - 1, Comparer<StatItem>.Create((x, y) => { return y.PvCount.CompareTo(x.PvCount); }));
            }
            return rItemList;
        }


        /// <summary>
        /// Each row of itemArr holds an item ID as text in column 0 and a display name in column 1.
        /// Convert.ToInt32 throws on non-numeric text.
        /// </summary>
        public static List<StatItem> SingleDay(List<ViewItem_Int> viewList, string[,] itemArr)
        {
            List<StatItem> rItemList = new List<StatItem>();
            rItemList.Add(new StatItem());

            if (viewList != null && viewList.Count > 0)
            {
                for (int i = 0; i < itemArr.GetLength(0); i++)
                {
                    StatItem rItem = new StatItem();
                    rItem.ID = Convert.ToInt32(itemArr[i, 0]);
                    rItem.Name = itemArr[i, 1];
                    List<ViewItem_Int> vil = viewList.FindAll(x => (x.ItemID == rItem.ID));
                    // Items with no matching views get no row at all.
                    if (vil != null && vil.Count > 0)
                    {
                        rItem.PvCount = vil.Count;

                        // Distinct address and visitor counts, and PerPV, are only computed when
                        // there are fewer than 1000 records in total. Otherwise they are left
                        // unset.
                        if (viewList.Count < 1000)
                        {
                            List<ViewItem_Int> ipList = vil.Distinct(new Compare<ViewItem_Int>((x, y) => { if (x == null || y == null) { return false; } return x.ip == y.ip; })).ToList();
                            rItem.IpCount = ipList.Count;
                            List<ViewItem_Int> uvlist = vil.Distinct(new Compare<ViewItem_Int>((x, y) => { if (x == null || y == null) { return false; } return x.mac == y.mac; })).ToList();
                            rItem.UvCount = uvlist.Count;

                            rItem.PerPV = Convert.ToSingle(rItem.PvCount) /
                             (rItem.UvCount == 0 ? 1 : rItem.UvCount);
                        }

                        // The denominator is every record, including records whose ItemID appears
                        // in no itemArr row. The outer check guarantees it is non-zero.
                        rItem.Percent = Convert.ToSingle(rItem.PvCount) /
                         viewList.Count * 100f;
                        rItemList.Add(rItem);
                    }
                }
                // The totals are sums of the per-item counts, so an address that viewed two items
                // is counted twice in IpCount.
                rItemList[0].KeyCount = rItemList.Sum(x => x.KeyCount);
                rItemList[0].PvCount = rItemList.Sum(x => x.PvCount);
                rItemList[0].IpCount = rItemList.Sum(x => x.IpCount);
                rItemList[0].UvCount = rItemList.Sum(x => x.UvCount);

                rItemList[0].PerPV = Convert.ToSingle(rItemList[0].PvCount) /
                        (rItemList[0].UvCount == 0 ? 1 : rItemList[0].UvCount);
            }

            if (rItemList.Count > 2)
            {
                rItemList.Sort((x, y) => { return y.PvCount.CompareTo(x.PvCount); });
            }
            return rItemList;
        }
    }
}
