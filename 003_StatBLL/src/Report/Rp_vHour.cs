/*
 * Turns visit data into hourly and daily statistics. RpHourView counts raw visit rows into one
 * ViewHour per hour of a time range and appends them to the caller's list. RpDayTotal can add one
 * more summary row for the current hour, built from raw rows, and then sums everything through
 * DayView. DayView_Section groups hours from all days into 24 hour-of-day slots and adds
 * percentages. ItemHourView turns ViewHour rows into per-hour StatItem entries and keeps them
 * briefly in HttpContext.Current.Cache, so it needs an active request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Stat.BLL.Report
{
    public class Rp_vHour
    {
        internal static List<Model.StatItem> ItemHourView(List<Model.ViewHour> hour,int itemid, DateTime st, DateTime et)
        {
            string sKey;
            List<Model.StatItem> retV;
            int cnt;
            int i;
            Model.StatItem model;
            List<Model.ViewHour> modelH;

            // The key joins the item id with both range ends. The same item and range within the
            // cache window returns the same list instance.
            sKey = "Item_" + itemid + "_" + st + "_" + et;

            object cached = HttpContext.Current.Cache.Get(sKey);
            if (cached == null)
            {
 
                retV = new List<Model.StatItem>();
                // Convert.ToInt32 rounds the hour span to the nearest integer, with ties going to
                // even, so 2.5 hours gives two slots. A range where et is not after st gives no
                // slots.
                cnt = Convert.ToInt32(et.Subtract(st).TotalHours);

                var hour_ = st.Hour;
                var day_ = st.Day;

                for (i = 0; i < cnt; i++)
                {
                    model = new Model.StatItem();
                    // Slots are matched by hour and day of month only. Rows from the same day
                    // number in another month would also be summed here.
                    modelH = hour.FindAll(x => x.vHour == hour_ && x.vDay == day_);

                    
                    
                    model.Name = hour_.ToString();
                    model.PvCount = modelH.Sum(x=>x.pvCount);//详细
                    model.IpCount = modelH.Sum(x => x.ipCount);
                    model.UvCount = modelH.Sum(x => x.cusCount);

                    // Walks hour by hour from st. For example, st at 22:00 on day 5 and cnt of 4
                    // gives hours 22 and 23 of day 5, then hours 0 and 1 of day 6. The day moves
                    // forward only when the hour wraps past 23.
                    hour_++;

                    if (hour_ > 23)
                    {
                        hour_ = 0;
                        st = st.AddDays(1);
                        day_ = st.Day;
                    }
                    retV.Add(model);

                }


                // Uses a 3-second sliding expiration and no absolute expiry. Low priority lets the
                // cache remove the entry early.
                HttpContext.Current.Cache.Insert(sKey, retV, null, DateTime.MaxValue, TimeSpan.FromSeconds(3), System.Web.Caching.CacheItemPriority.Low, null);
                return retV;
            }

            return (List<Model.StatItem>)cached;
        }


        /// <summary>
        /// 获取小时详细数据.将结果历史的结果排除
        /// </summary>
        internal static List<Model.ViewHour> RpHourView(
            List<Model.ViewHour> hour,List<Model.ViewItem_Int> dtl, DateTime st, DateTime et)
        {
            int cnt = Convert.ToInt32( et.Subtract(st).TotalHours);
            var hour_ = st.Hour;
            var day_ = st.Day;

            for (int i = 0; i <cnt; i++)
            {
                Model.ViewHour model = new Model.ViewHour();

                // A raw row is placed in this slot when its vDay equals the slot's day and its
                // ItemID equals the slot's hour.
                List<Model.ViewItem_Int> modelH = dtl.FindAll(x => x.vDay == day_ && x.ItemID == hour_);

                // Every matching row counts as one page view. IP and customer counts are the
                // number of rows that stay distinct under a Compare equality on ip or mac.
                model.pvCount = modelH.Count;
                model.ipCount = modelH.Distinct(new Compare<Model.ViewItem_Int>((x,y)=>{
                    return x == null || y == null ? false : x.ip == y.ip;
                })).ToList().Count;

                model.cusCount = modelH.Distinct(new Compare<Model.ViewItem_Int>((x, y) =>
                {
                    return x == null || y == null ? false : x.mac == y.mac;
                })).ToList().Count;

                model.vDay = day_;
                model.vHour = hour_;
                // The new slot is appended to the list that was passed in, and that same list is
                // returned. The caller's list is changed.
                hour.Add(model);

                hour_++;

                if (hour_ > 23)
                {
                    hour_ = 0;
                    st = st.AddDays(1);
                    day_ = st.Day;
                }
            }
            return hour;
        }



        /// <summary>
        ///  Model.ViewDay model 为当天总计
        /// </summary>
        internal static Model.ViewDay RpDayTotal(List<Model.ViewHour> hour,List<Model.ViewItem_Int> dtl)
        {
            Model.ViewHour mh;
            List<Model.ViewItem_Int> cusML;
            List<Model.ViewItem_Int> newML;
            List<Model.ViewItem_Int> timL;
            List<Model.ViewItem_Int> otimL;
            // With null or empty raw rows, no row is added, and the result is just DayView over
            // the existing hours.
            if (dtl!=null &&dtl.Count>0)
            {
                mh = new Model.ViewHour();
                mh.vHour = DateTime.Now.Hour;
                mh.pvCount = dtl.Count;
                mh.ipCount = dtl.Distinct(new Compare<Model.ViewItem_Int>((x, y) =>
                {
                    return x == null || y == null ? false : x.ip == y.ip;
                })).ToList().Count;

                //当访问量到达一定量时,将不计算UV过多占用.
                if (dtl.Count < 3000)
                {
                    cusML = dtl.Distinct(new Compare<Model.ViewItem_Int>((x, y) =>
                    {
                        return x == null || y == null ? false : x.mac == y.mac;
                    })).ToList();
                    mh.cusCount = cusML.Count;
                    
                    // Distinct keeps the first row for each mac. A customer counts as new when
                    // that first row has View_Alone equal to 0.
                    newML = cusML.FindAll(x => x.View_Alone == 0);
                    mh.newCount = newML.Count;

                    // timCount counts distinct (mac, View_Alone) pairs. otimCount counts the pairs
                    // whose View_Alone is not zero.
                    timL = dtl.Distinct(new Compare<Model.ViewItem_Int>((x, y) =>
                    {
                        return x == null || y == null ? false : x.mac == y.mac && x.View_Alone == y.View_Alone;
                    })).ToList();

                    otimL = timL.FindAll(x => x.View_Alone != 0);
                    mh.timCount = timL.Count;
                    mh.otimCount = otimL.Count;
                }
                // The total row is tagged with the current hour, not with an hour taken from the
                // data.
                hour.Add(mh);
            }
            return DayView(hour);
        }

        /// <summary>
        /// 求每天摘要数据平均值.传入Hour表示范围内数据.
        /// </summary>
        internal static Model.ViewDay DayView(List<Model.ViewHour> hour)
        {
            Model.ViewDay model = new Model.ViewDay();

            if (hour != null && hour.Count >0)
            {

                model.pvCount = hour.Sum(x => x.pvCount);
                model.ipCount = hour.Sum(x => x.ipCount);
                model.cusCount = hour.Sum(x => x.cusCount);
                model.newCount = hour.Sum(x => x.newCount);
                model.timCount = hour.Sum(x => x.timCount);
                model.otimCount = hour.Sum(x => x.otimCount);
                // AVG is page views per customer. A customer count of zero is replaced by 1, so
                // 120 views with 0 customers gives 120.
                model.AVG =  Convert.ToInt64(model.pvCount / (model.cusCount == 0 ? 1 : model.cusCount));

                // The date parts come from the current clock, not from the rows being summed.
                model.vYear = DateTime.Now.Year;
                model.vMonth = DateTime.Now.Month;
                model.vDay = DateTime.Now.Day;

            }
            return model;
        }


        /// <summary>
        /// 根据小时表统计数据得到天段表统计结果
        /// </summary>
        internal static List<Model.ViewDay> DayView_Section(List<Model.ViewHour> hour)
        {
            
            List<Model.ViewDay> retV = new List<Model.ViewDay>();
            
            if (hour!=null && hour.Count >0)
            {
                int total = hour.Sum(x => x.pvCount);

                Model.ViewDay modelViewDay;
                List<Model.ViewHour> modelViewHour;

                // Each slot sums every row with that vHour across all days. Rows with a vHour
                // outside 0 to 23 land in no slot.
                for (int i = 0; i < 24; i++)
                {
                    modelViewHour = hour.FindAll(x => x.vHour == i);
                    modelViewDay = new Model.ViewDay();
                    modelViewDay.pvCount = modelViewHour.Sum(x => x.pvCount);
                    modelViewDay.ipCount = modelViewHour.Sum(x => x.ipCount);
                    modelViewDay.cusCount = modelViewHour.Sum(x => x.cusCount);
                    modelViewDay.newCount = modelViewHour.Sum(x => x.newCount);
                    modelViewDay.timCount = modelViewHour.Sum(x => x.timCount);
                    modelViewDay.otimCount = modelViewHour.Sum(x => x.otimCount);

                    // The float divisor keeps the fractional part, so 5 views over 2 customers
                    // gives 2.5 instead of 2.
                    float cusCount = modelViewDay.cusCount == 0 ? 1 : modelViewDay.cusCount;
                    modelViewDay.AVG = modelViewDay.pvCount / cusCount;

                    var _total = total < 1 ? 1 : total;

                    // Percent is this slot's share of all page views. With a total of 200 and 50
                    // views in a slot, it is 25. A total below 1 is raised to 1, which keeps empty
                    // data from dividing by zero.
                    modelViewDay.Percent = ((float)modelViewDay.pvCount / (float)_total) * 100.0f;

                    retV.Add(modelViewDay);
                    modelViewDay = null;
                }
               
            }
            return retV;
        }
    }
}
