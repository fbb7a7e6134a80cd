/*
 * Builds a cached referrer report for one site and date range. Summary rows from the data layer go
 * through Rp_String.MultiDay; when there are none, detail rows go through Rp_String.SingleDay
 * instead. Blank referrers get the direct-input-or-bookmark label, and the list is cached briefly.
 */
using System;
using System.Collections.Generic;
using Stat.IDAL;
using Stat.Model;
using System.Web;
using System.Web.Caching;
namespace Stat.BLL
{
    public class ViewUrlFrom
    {
        private static IViewUrlFrom dal = Stat.DALFactory.AbstractFactory.GetInstance().CreateViewUrlFrom();
        /// <summary>
        /// 取出Referrer访问统计明细项
        /// </summary>
        /// <param name="model">统计查询条件</param>
        /// <returns>统计明细项</returns>
        public static List<ViewItem_String> GetItem(StatInfo model)
        {
            return dal.GetItem(model);
        }
        /// <summary>
        /// 将表里所有Referrer访问统计结果取出来
        /// </summary>
        /// <param name="model">统计查询条件</param>
        /// <returns>统计结果</returns>
        public static List<StatItem> Get(StatInfo model)
        {
            string s_key = "V_UrlFrom_" + model.WebID + "_" + model.StartTime + "_" + model.EndTime;
            object cached = HttpContext.Current.Cache.Get(s_key);
            if (cached == null)
            {
                List<StatItem> list = dal.GetList(model);
                // A null or empty summary falls back to the per-item detail rows.
                if (list == null || list.Count < 1)
                {
                    list = Report.Rp_String.SingleDay(GetItem(model));
                }
                else
                {
                    list = Report.Rp_String.MultiDay(list);
                }
                foreach (StatItem item in list)
                {
                    item.Name = item.Name == null ? "直接输入或书签" : item.Name;
                    // Names shorter than two characters, such as "" or "-", get the
                    // direct-input-or-bookmark label, which is why the null check must come first.
                    item.Name = item.Name.Length < 2 ? "直接输入或书签" : item.Name;
                }
                // The sliding expiry has no absolute limit, so the entry lapses 3 seconds after
                // its last read.
                HttpContext.Current.Cache.Insert(s_key, list, null, DateTime.MaxValue, TimeSpan.FromSeconds(3), CacheItemPriority.Low, null);
                return list;
            }
            else
            {

                return (List<StatItem>)cached;
            }
        }
    }
}
