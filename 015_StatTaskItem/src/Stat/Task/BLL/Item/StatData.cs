/*
 * Turns lists of visit records into StatItem totals: page views are a record count, IP counts are
 * distinct ip values, and visitors are distinct mac values. StatData_DayOrHour loads its records
 * through DAL.ViewAlexa or DAL.ViewHour and returns a single summary row. GetInt, GetString and
 * EngineToList take records from the caller and return one row per ItemID, per ItemName, or per
 * search engine and keyword pair. Every distinct count is a Distinct call with a Compare built
 * from a lambda, and large inputs make the calling thread pause between steps. All methods are
 * static, and no state is shared between calls.
 */
using System.Linq;
using System.Collections.Generic;
using Stat.Model;
using Stat.Task.Item;
using System.Threading;
namespace Stat.Task.BLL.Item
{
    /// <summary>
    /// Holds only static methods; the public constructor creates an instance that carries no data.
    /// </summary>
    public class StatData
    {
        public StatData()
        {
 
        }

        /// <summary>
        /// 统计
        /// </summary>
        public static List<StatItem> StatData_DayOrHour(DayHour type, StatInfo modelInfo)
        {
            // The empty list is replaced in either branch below; unknown DayHour values return
            // null before it is used.
            List<ViewItem_Int> list = new List<ViewItem_Int>();
            if (type == DayHour.Day)
            {
                list = new DAL.ViewAlexa().GetItem(modelInfo);
            }
            else if (type == DayHour.Hour)
            {
                list = new DAL.ViewHour().GetItem(modelInfo);
            }
            else
            {
                return null;
            }

            // An empty or null result gives null rather than an empty list, unlike the other
            // methods here, so callers must check for null.
            if (list != null && list.Count > 0)
            {
                List<StatItem> resultList = new List<StatItem>();
                StatItem model = new StatItem();

                model.PvCount = list.Count;
                // Distinct keeps the first record of each group that Compare treats as equal, so
                // the remaining count is the number of different ip values.
                model.IpCount = list.Distinct(new Compare<ViewItem_Int>((x, y) =>
                {
                    if (x == null || y == null)
                    {
                        return false;
                    }
                    return x.ip == y.ip;
                })).ToList().Count;
                // For more than 10000 views the thread sleeps one second after each of the three
                // distinct passes, adding up to three seconds to the call.
                if (model.PvCount > 10000)
                {
                    Thread.Sleep(1000);
                }
                // uvList holds one record per mac, the first one seen; NuvCount below is read from
                // these kept records, so it depends on the input order.
                List<ViewItem_Int> uvList = list.Distinct(new Compare<ViewItem_Int>((x, y) =>
                {
                    if (x == null || y == null)
                    {
                        return false;
                    }
                    return x.mac == y.mac;
                })).ToList();
                model.UvCount = uvList.Count;
                if (model.PvCount > 10000)
                {
                    Thread.Sleep(1000);
                }
                model.NuvCount = uvList.FindAll(x => x.View_Alone == 0).Count;
                // Distinct over mac and View_Alone together. Example: records A/0, A/1, B/1, A/1
                // give uvList A/0, B/1 (UvCount 2, NuvCount 1) and timList A/0, A/1, B/1 (TimCount
                // 3, OtimCount 2).
                List<ViewItem_Int> timList = list.Distinct(new Compare<ViewItem_Int>((x, y) =>
                {
                    if (x == null || y == null)
                    {
                        return false;
                    }
                    return x.mac == y.mac && x.View_Alone == y.View_Alone;
                })).ToList();
                model.TimCount = timList.Count;
                if (model.PvCount > 10000)
                {
                    Thread.Sleep(1000);
                }
                model.OtimCount = timList.FindAll(x => (x.View_Alone != 0)).Count;

                // The list always holds exactly one item on this path.
                resultList.Add(model);
                return resultList;
            }
            return null;
        }

        /// <summary>
        /// 返回统计数据
        /// </summary>
        public static List<StatItem> GetInt(List<ViewItem_Int> viewList)
        {
            // Returns an empty list, never null, for null or empty input.
            List<StatItem> statList = new List<StatItem>();
            if (viewList != null && viewList.Count > 0)
            {
                // One record per distinct ItemID serves as the group key; the loop then scans the
                // whole input once per key, so work grows with keys times records.
                List<ViewItem_Int> viewIntList = viewList.Distinct(new Compare<ViewItem_Int>((x, y) =>
                {

                    if (x == null || y == null)
                    {
                        return false;
                    }
                    return x.ItemID == y.ItemID;
                })).ToList();
                foreach (ViewItem_Int viewInt in viewIntList)
                {
                    StatItem model = new StatItem();
                    model.ID = viewInt.ItemID;
                    // Filters with the same ItemID equality the key pass used, so the group
                    // contains at least the record its key came from.
                    List<ViewItem_Int> tempList = viewList.FindAll(x => x.ItemID == model.ID);
                    if (tempList != null && tempList.Count > 0)
                    {
                        // Example: records (item 1, ip a, mac m), (1, a, n), (2, b, m) give item 1
                        // with PvCount 2, IpCount 1, UvCount 2 and item 2 with 1, 1, 1.
                        model.PvCount = tempList.Count;
                        List<ViewItem_Int> tempIpList = tempList.Distinct(new Compare<ViewItem_Int>((x, y) =>
                        {
                            if (x == null || y == null)
                            {
                                return false;
                            }
                            return x.ip == y.ip;
                        })).ToList();

                        model.IpCount = tempIpList.Count;

                        List<ViewItem_Int> tempUvList = tempList.Distinct(new Compare<ViewItem_Int>((x, y) =>
                        {
                            if (x == null || y == null)
                            {
                                return false;
                            }
                            return x.mac == y.mac;
                        })).ToList();

                        model.UvCount = tempUvList.Count;

                        statList.Add(model);
                    }
                }
            }
            return statList;
        }

        /// <summary>
        /// 返回统计数据
        /// </summary>
        public static List<StatItem> GetString(List<ViewItem_String> viewList)
        {
            // Same grouping and counts as GetInt, keyed by ItemName and filling Name instead of
            // ID.
            List<StatItem> statList = new List<StatItem>();
            if (viewList != null && viewList.Count > 0)
            {
                List<ViewItem_String> viewIntList = viewList.Distinct(new Compare<ViewItem_String>((x, y) =>
                    {
                        if (x == null || y == null)
                        {
                            return false;
                        }
                        return x.ItemName == y.ItemName;
                    })).ToList();
                foreach (ViewItem_String viewInt in viewIntList)
                {
                    StatItem model = new StatItem();
                    model.Name = viewInt.ItemName;
                    List<ViewItem_String> tempList = viewList.FindAll(x => x.ItemName == model.Name);
                    if (tempList != null && tempList.Count > 0)
                    {
                        model.PvCount = tempList.Count;
                        List<ViewItem_String> tempIpList = tempList.Distinct(new Compare<ViewItem_String>((x, y) =>
                        {
                            if (x == null || y == null)
                            {
                                return false;
                            }
                            return x.ip == y.ip;
                        })).ToList();

                        model.IpCount = tempIpList.Count;

                        List<ViewItem_String> tempUvList = tempList.Distinct(new Compare<ViewItem_String>((x, y) =>
                        {
                            if (x == null || y == null)
                            {
                                return false;
                            }
                            return x.mac == y.mac;
                        })).ToList();

                        model.UvCount = tempUvList.Count;

                        statList.Add(model);
                    }
                }
            }
            return statList;
        }

        /// <summary>
        /// 返回搜索引擎数据统计
        /// </summary>
        public static IList<StatItem> EngineToList(List<ViewItem_Engine> viewList)
        {

            List<StatItem> statList = new List<StatItem>();
            if (viewList != null && viewList.Count > 0)
            {
                // Joining the current thread with a timeout blocks it for that time, so inputs
                // over 1000 records wait about three seconds before any counting.
                if (viewList.Count > 1000)
                {
                    Thread.CurrentThread.Join(3000);
                }
                // Groups by the pair of SoID and soKeyWord, so one keyword seen under two engines
                // yields two rows.
                List<ViewItem_Engine> viewIntList = viewList.Distinct(new Compare<ViewItem_Engine>((x, y) =>
                {
                    if (x == null || y == null)
                    {
                        return false;
                    }
                    return x.soKeyWord == y.soKeyWord && x.SoID == y.SoID;
                })).ToList();
                foreach (ViewItem_Engine viewInt in viewIntList)
                {
                    StatItem model = new StatItem();
                    model.EngineID = viewInt.SoID;
                    model.EngineKeyword = viewInt.soKeyWord;
                    // No empty check is made here; the group always contains the record its key
                    // came from, since the filter uses the same pair equality as the key pass.
                    List<ViewItem_Engine> tempList = viewList.FindAll(x => x.SoID == model.EngineID && x.soKeyWord == model.EngineKeyword);
                    model.PvCount = tempList.Count;
                    // This 100 ms pause runs once per distinct pair, so for large inputs the total
                    // delay grows with the number of keywords.
                    if (viewList.Count > 1000)
                    {
                        Thread.CurrentThread.Join(100);
                    }
                    List<ViewItem_Engine> tempIpList = tempList.Distinct(new Compare<ViewItem_Engine>((x, y) =>
                    {
                        if (x == null || y == null)
                        {
                            return false;
                        }
                        return x.ip == y.ip;
                    })).ToList();
                    model.IpCount = tempIpList.Count;
                    List<ViewItem_Engine> tempUvList = tempList.Distinct(new Compare<ViewItem_Engine>((x, y) =>
                    {
                        if (x == null || y == null)
                        {
                            return false;
                        }
                        return x.mac == y.mac;
                    })).ToList();
                    model.UvCount = tempUvList.Count;
                    statList.Add(model);
                }
            }
            // Returns an empty list for null or empty input; the declared return type is IList,
            // while the other methods return List.
            return statList;
        }
    }
}
