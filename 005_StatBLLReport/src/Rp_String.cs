/*
 * Builds report rows for items named by text, with a totals row at index 0 and then one row per
 * distinct name. MultiDay adds up figures already stored for each day. SingleDay counts raw view
 * records, one record per page view, and works out distinct IPs and visitors itself. Both methods
 * compute views per visitor and each name's share of all views, then sort the rows by page views,
 * largest first. The methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Stat.Model;

namespace Stat.BLL.Report
{
    public class Rp_String
    {

        /// <summary>
        /// Row 0 gets the sums of every input row. Each name row gets the sums of the input rows
        /// with that name, so a name stored on three days adds up three entries.
        /// </summary>
        public static List<StatItem> MultiDay(List<StatItem> viewList)
        {
            List<StatItem> list = new List<StatItem>();
            list.Add(new StatItem());
            if (viewList != null && viewList.Count > 0)
            {
                list[0].PvCount = viewList.Sum(x => x.PvCount);
                list[0].IpCount = viewList.Sum(x => x.IpCount);
                list[0].UvCount = viewList.Sum(x => x.UvCount);
                // A zero visitor count becomes a divisor of 1, so 120 views and 0 visitors give
                // 120 instead of a division error, while 120 views and 40 visitors give 3.
                list[0].PerPV = Convert.ToSingle(list[0].PvCount) / (list[0].UvCount == 0 ? 1 : list[0].UvCount);

                // Distinct with a Name comparison only supplies the names; the figures come from
                // FindAll over the full input below.
                List<StatItem> itemList = viewList.Distinct(new Compare<StatItem>((x, y) =>
                {
                    if (x == null || y == null)
                    {
                        return false;
                    }
                    return x.Name == y.Name;
                })).ToList();
                if (itemList != null && itemList.Count > 0)
                {
                    foreach (StatItem item in itemList)
                    {
                        StatItem model = new StatItem();
                        model.Name = item.Name;
                        List<StatItem> tempStatList = viewList.FindAll(x => x.Name == item.Name);
                        model.PvCount = tempStatList.Sum(x => x.PvCount);
                        model.IpCount = tempStatList.Sum(x => x.IpCount);
                        model.UvCount = tempStatList.Sum(x => x.UvCount);
                        model.PerPV = Convert.ToSingle(model.PvCount) / (model.UvCount == 0 ? 1 : model.UvCount);
                        // This is the share of all views in percent, so 50 of 200 gives 25; a zero
                        // total falls back to dividing by 1.
                        model.Percent = Convert.ToSingle(model.PvCount) / (list[0].PvCount == 0 ? 1 : list[0].PvCount) * 100;
                        list.Add(model);
                    }
                }
            }
            // With only the totals row and at most one name row there is nothing to order;
            // otherwise the name rows are sorted by PvCount, largest first, and the totals row stays first.
            if (list.Count > 2)
            {
                list.Sort(1, list.Count - 1, Comparer<StatItem>.Create(delegate(StatItem x, StatItem y) { return Comparer<long>.Default.Compare(y.PvCount, x.PvCount); }));
            }
            return list;
        }

        /// <summary>
        /// Each input record counts as one page view, so a name's PvCount is the number of records
        /// with that ItemName.
        /// </summary>
        public static List<StatItem> SingleDay(List<ViewItem_String> viewList)
        {
            List<StatItem> list = new List<StatItem>();
            list.Add(new StatItem());
            //viewlist 实际上是为了确定名称，唯一名称
            if (viewList != null && viewList.Count > 0)
            {
                List<ViewItem_String> nameList = viewList.Distinct(new Compare<ViewItem_String>(
                    (x, y) =>
                    {
                        if (x == null || y == null)
                        {
                            return false;
                        }
                        return x.ItemName == y.ItemName;
                    })).ToList();
                foreach (ViewItem_String item in nameList)
                {
                    StatItem model = new StatItem();
                    model.Name = item.ItemName;
                    //单个名称下的所有搜索词及搜索引擎组合
                    List<ViewItem_String> tempList = viewList.FindAll(x => x.ItemName == model.Name);
                    if (tempList != null && tempList.Count > 0)
                    {
                        model.PvCount = tempList.Count;
                        // The threshold tests the size of the whole input, not this name's
                        // records; at 1000 or more records, IpCount, UvCount and PerPV keep
                        // whatever the new StatItem held.
                        if (viewList.Count < 1000)
                        {
                            //没有使用搜索词查询量超过1000的，所以统计UV、IP
                            List<ViewItem_String> ipList = tempList.Distinct(new Compare<ViewItem_String>((x, y) =>
                            {
                                if (x == null || y == null)
                                {
                                    return false;
                                }
                                return x.ip == y.ip;
                            })).ToList();//ip
                            model.IpCount = ipList.Count;
                            // Visitors are told apart by the mac field, and IPs by the ip field,
                            // each counted as the entries left after Distinct.
                            List<ViewItem_String> uvList = tempList.Distinct(new Compare<ViewItem_String>((x, y) =>
                            {
                                if (x == null || y == null)
                                {
                                    return false;
                                }
                                return x.mac == y.mac;
                            })).ToList();//uv
                            model.UvCount = uvList.Count;
                            model.PerPV = Convert.ToSingle(model.PvCount) / (model.UvCount == 0 ? 1 : model.UvCount);
                        }
                        // No zero guard is needed because this block only runs on a non-empty
                        // list; for example, 100 records out of 400 give 25.
                        model.Percent = Convert.ToSingle(model.PvCount) * 100 / viewList.Count;//pv占比
                        list.Add(model);
                    }
                }
                // These sums run over the whole list, including row 0, whose fields are assigned
                // only by these lines. KeyCount is never set on any name row in this method.
                list[0].KeyCount = list.Sum(x => x.KeyCount);//关联搜索词
                list[0].PvCount = list.Sum(x => x.PvCount);//总访问
                list[0].IpCount = list.Sum(x => x.IpCount);//总ip
                list[0].UvCount = list.Sum(x => x.UvCount);//总uv
                list[0].PerPV = Convert.ToSingle(list[0].PvCount) / (list[0].UvCount == 0 ? 1 : list[0].UvCount);
            }
            if (list.Count > 2)
            {
                list.Sort(delegate(StatItem x, StatItem y) { return Comparer<long>.Default.Compare(y.PvCount, x.PvCount); });
            }
            return list;
        }
    }
}
