/*
 * Builds the per-day visit report for a site and date range. Stored daily rows come from the data
 * layer. When the range covers today and no row for today exists yet, today's row is assembled
 * from stored hourly rows plus raw detail for the latest hours. Totals, per-day averages and
 * percentages are then computed here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// 按日统计
    /// </summary>
    public class ViewDay
    {
        private static readonly IViewDay dal = AbstractFactory.GetInstance().CreateViewDay();

        /// <summary>
        /// 按日统计:第0行为总计,其后每天一行;当天还没有日统计时由小时统计与明细合计
        /// (小时统计推迟StatHourPostpone小时执行,与24小时访问分布相同,最近的几个小时取明细)。没有数据时不加总计行
        /// </summary>
        public static List<Model.ViewDay> Get(StatInfo model)
        {
            List<Model.ViewDay> list = dal.Get(model);
            // Today's date at midnight, obtained by formatting the current date and parsing it
            // back.
            DateTime today = Convert.ToDateTime(DateTime.Now.ToShortDateString());
            // Applies only when the range includes today, for example StartTime today 00:00 and
            // EndTime tomorrow 00:00.
            if (model.StartTime <= today && model.EndTime > today
                && !list.Exists(x => x.vYear == today.Year && x.vMonth == today.Month && x.vDay == today.Day))
            {
                StatInfo info = new StatInfo();
                info.WebID = model.WebID;
                info.GatherID = model.GatherID;
                // Example: at 14:25 with StatHourPostpone 2, EndTime is today 15:00 and StartTime
                // is 12:00. Detail then covers 12:00 to 15:00, and hourly rows from midnight to
                // 12:00 come from ViewHour.GetList.
                info.EndTime = today.AddHours(DateTime.Now.Hour + 1);
                // A missing setting converts to 0, which gives a one-hour detail window; a
                // non-numeric value throws.
                info.StartTime = info.EndTime.AddHours(-1 - Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings["StatHourPostpone"]));
                // Clamped to midnight so the window never reaches into yesterday. For example, at
                // 01:10 with postpone 2 the start would otherwise be 23:00 of the previous day.
                info.StartTime = info.StartTime < today ? today : info.StartTime;
                Model.ViewDay day = Report.Rp_vHour.RpDayTotal(ViewHour.GetList(model.WebID, today, info.StartTime), dal.GetViewClick_TodayExact(info));
                // Today's row is added only if it has page views, so a day with no visits yet
                // stays absent.
                if (day.pvCount > 0)
                {
                    list.Add(day);
                }
            }

            // With no rows at all, no totals row is added and the empty list is returned.
            if (list.Count == 0)
            {
                return list;
            }
            Model.ViewDay total = new Model.ViewDay();
            total.pvCount = list.Sum(x => x.pvCount);
            total.ipCount = list.Sum(x => x.ipCount);
            total.cusCount = list.Sum(x => x.cusCount);
            total.newCount = list.Sum(x => x.newCount);
            total.timCount = list.Sum(x => x.timCount);
            total.otimCount = list.Sum(x => x.otimCount);
            // A zero visitor count is replaced by 1 as divisor. For example, 50 page views with 0
            // visitors gives AVG 50.
            total.AVG = total.pvCount / (float)(total.cusCount == 0 ? 1 : total.cusCount);
            foreach (Model.ViewDay day in list)
            {
                day.AVG = day.pvCount / (float)(day.cusCount == 0 ? 1 : day.cusCount);
                // Each day's share of total page views; for example, 30 of 120 gives 25.
                day.Percent = day.pvCount * 100f / (total.pvCount == 0 ? 1 : total.pvCount);
            }
            // The total is inserted at index 0 after the loop, so it gets no Percent of its own
            // and is not summed into itself.
            list.Insert(0, total);
            return list;
        }

        /// <summary>
        /// PV排名
        /// </summary>
        public static List<Model.ViewDay> Rank(DateTime dt)
        {
            return dal.Rank(dt);
        }
    }
}
