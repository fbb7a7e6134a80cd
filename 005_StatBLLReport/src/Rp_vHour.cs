/*
 * Builds hourly and hour-of-day traffic summaries from visit records. Hour_Connect turns raw visit
 * entries into one ViewHour row per hour of a span, counting page views, distinct IPs and distinct
 * MACs. GetHour sums such rows back into StatItem entries named by hour and caches the result
 * briefly in the ASP.NET cache. Get folds hour rows from any number of days into 24 ViewDay
 * entries with averages and page-view shares. GetHour and Hour_Connect walk the hours the same
 * way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Stat.Model;
using System.Web;

namespace Stat.BLL.Report
{
    public class Rp_vHour
    {
        /// <summary>
        /// 按小时过滤汇总
        /// </summary>
        public static List<StatItem> GetHour(List<ViewHour> viewList, int webid, DateTime t1, DateTime t2)
        {
            // The cache key holds only webid and the two times as text, so viewList takes no part
            // in it.
            string key = "" + webid + "_" + t1 + "_" + t2;
            if (HttpContext.Current.Cache.Get(key) == null)
            {
                List<ViewHour> tempView = null;
                List<StatItem> list = new List<StatItem>();
                // Convert.ToInt32 rounds the span to the nearest whole hour. For example, 22:00 to
                // 01:00 the next day gives three items, named 22, 23 and 0.
                int hs = Convert.ToInt32(t2.Subtract(t1).TotalHours);

                int h = t1.Hour;
                int d = t1.Day;
                for (int i = 0; i < hs; i++)
                {
                    StatItem item = new StatItem();

                    // Rows match on hour and day of month only, not on month or year.
                    tempView = viewList.FindAll(x => x.vHour == h && x.vDay == d);

                    item.Name = h.ToString();
                    item.PvCount = tempView.Sum(x => x.pvCount);
                    item.IpCount = tempView.Sum(x => x.ipCount);
                    item.UvCount = tempView.Sum(x => x.cusCount);


                    h++;
                    // After hour 23 the walk moves to hour 0 and takes the day number from t1
                    // advanced by one day.
                    if (h > 23)
                    {
                        h = 0;
                        t1 = t1.AddDays(1);
                        d = t1.Day;
                    }

                    list.Add(item);
                }

                // The list is stored with a three-second sliding expiration, no absolute expiry
                // and low priority.
                HttpContext.Current.Cache.Insert(key, list, null, DateTime.MaxValue, TimeSpan.FromSeconds(3), System.Web.Caching.CacheItemPriority.Low, null);

                return list;
            }
            else
            {
                return (List<StatItem>)HttpContext.Current.Cache.Get(key);
            }

        }
        /// <summary>
        /// 横向统计IP并记录 st-小时开始时间 et-小时结束时间
        /// </summary>
        public static List<ViewHour> Hour_Connect(List<ViewHour> dtHour, List<ViewItem_Int> dtSpan, DateTime st, DateTime et)
        {
            // This uses the same rounding as GetHour, so a span under half an hour adds no rows.
            int h = Convert.ToInt32(et.Subtract(st).TotalHours);

            int hour = st.Hour;
            int day = st.Day;

            for (int i = 0; i < h; i++)
            {
                ViewHour viewHour = new ViewHour();

                // ItemID is matched as the hour of each raw entry.
                var bll = dtSpan.FindAll(x => x.vDay == day && x.ItemID == hour);

                viewHour.pvCount = bll.Count;
                // Entries that are distinct by ip give ipCount. The comparer treats a null on
                // either side as different.
                var ipList = bll.Distinct(new Compare<ViewItem_Int>((x, y) =>
                {
                    if (x == null || y == null)
                    {
                        return false;
                    }
                    return x.ip == y.ip;
                })).ToList();
                viewHour.ipCount = ipList.Count;
                var cusList = bll.Distinct(new Compare<ViewItem_Int>((x, y) =>
                {
                    if (x == null || y == null)
                    {
                        return false;
                    }
                    return x.mac == y.mac;
                })).ToList();

                viewHour.cusCount = cusList.Count;

                viewHour.vDay = day;
                viewHour.vHour = hour;
                // Rows are appended to the caller's dtHour, which is also the list returned.
                dtHour.Add(viewHour);

                hour++;
                if (hour > 23)
                {
                    hour = 0;
                    st = st.AddDays(1);
                    day = st.Day;
                }
            }

            return dtHour;
        }

        /// <summary>
        /// 对当前小时数据归类 获取出当前时间即 一天数据
        /// </summary>
        public static List<ViewDay> Get(List<ViewHour> dt)
        {
            List<ViewDay> list = new List<ViewDay>();

            // Null or empty input yields an empty list rather than 24 zero rows.
            if (dt != null && dt.Count > 0)
            {
                int sumPv = dt.Sum(x => x.pvCount);

                for (int i = 0; i < 24; i++)
                {
                    // Rows from every day that share this hour are summed together.
                    var x = dt.FindAll(j => j.vHour == i);

                    ViewDay day = new ViewDay();
                    day.pvCount = x.Sum(k => k.pvCount);
                    day.ipCount = x.Sum(k => k.ipCount);
                    day.cusCount = x.Sum(k => k.cusCount);
                    day.newCount = x.Sum(k => k.newCount);

                    day.timCount = x.Sum(k => k.timCount);
                    day.otimCount = x.Sum(k => k.otimCount);

                    // A zero visitor count is replaced by 1, so 50 page views with no visitors
                    // give an AVG of 50.
                    float d = day.cusCount == 0 ? 1 : day.cusCount;
                    day.AVG = day.pvCount / d;

                    // Percent is this hour's share of all page views: 50 out of a total of 200
                    // gives 25. The floor of 1 keeps the divisor above zero.
                    var sp = sumPv < 1 ? 1 : sumPv;
                    day.Percent = (day.pvCount / (float)sp) * 100;

                    list.Add(day);

                    day = null;
                }
            }


            return list;
        }



    }
}
