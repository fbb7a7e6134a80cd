/*
 * Hourly statistics for a site. Get24Hour combines stored hourly rows with raw detail for the
 * recent hours that hourly aggregation has not reached, then folds them into a 24-hour
 * distribution. GetList and GetConnect read stored hourly rows for a time span, and ViewDay uses
 * GetList for today's partial day.
 */
using System;
using System.Collections.Generic;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// 按小时统计
    /// </summary>
    public class ViewHour
    {
        private static readonly IViewHour dal = AbstractFactory.GetInstance().CreateViewHour();

        internal static List<Model.ViewHour> GetList(int webid, DateTime t1, DateTime t2)
        {
            return dal.GetList(webid, t1, t2);
        }

        /// <summary>
        /// 24小时访问分布:0至23时每小时一行。
        /// 小时统计推迟postpone小时执行,当天最近的几个小时由访问明细计算
        /// </summary>
        public static List<Model.ViewDay> Get24Hour(StatInfo model, int postpone)
        {
            List<Model.ViewHour> hour = dal.GetList(model);
            DateTime today = Convert.ToDateTime(DateTime.Now.ToShortDateString());
            // et is the end of the current hour, and st goes back postpone plus one hours. For
            // example, at 09:40 with postpone 2, et is 10:00 and st is 07:00.
            DateTime et = today.AddHours(DateTime.Now.Hour + 1);
            DateTime st = et.AddHours(-1 - postpone);
            //明细表按天分表
            st = st < today ? today : st;
            // Detail is merged only when the requested range starts no later than st and ends
            // after today's midnight.
            if (model.StartTime <= st && model.EndTime > today)
            {
                StatInfo info = new StatInfo();
                info.WebID = model.WebID;
                info.GatherID = model.GatherID;
                info.StartTime = st;
                info.EndTime = et;
                // After clamping, st is always today's date, so this names today's detail table.
                info.TableName = "View_" + st.Year + "_" + st.Month + "_" + st.Day;
                info.IsTimeslots = true;
                List<ViewItem_Int> dtl = dal.GetItem(info);
                //明细表没有vDay列
                dtl.ForEach(x => x.vDay = st.Day);
                //排除这几个小时已有的统计结果
                hour.RemoveAll(x => x.vDay == st.Day && x.vHour >= st.Hour);
                // Stored rows for these hours were removed just before, so those hours are counted
                // only from detail.
                hour = Report.Rp_vHour.RpHourView(hour, dtl, st, et);
            }
            return Report.Rp_vHour.DayView_Section(hour);
        }

        /// <summary>
        /// t1至t2每小时的PV、IP、UV
        /// </summary>
        public static List<StatItem> GetConnect(int webid, DateTime t1, DateTime t2)
        {
            return Report.Rp_vHour.ItemHourView(dal.GetList(webid, t1, t2), webid, t1, t2);
        }
    }
}
