/*
 * Builds a cached visitor-category report for one site and date range. Rp_String.SingleDay
 * summarizes the detail rows from GetItem, and unnamed items get a default label. The list is kept
 * in the ASP.NET cache, so a current HTTP request is required.
 */
using System;
using System.Collections.Generic;
using Stat.IDAL;
using Stat.Model;
using System.Web;
using System.Web.Caching;
namespace Stat.BLL {
    public class ViewTele
    {
        private static IViewTele dal = Stat.DALFactory.AbstractFactory.GetInstance().CreateTele();
        /// <summary>
        /// 取出访问统计明细项
        /// </summary>
        /// <param name="model">统计查询条件</param>
        /// <returns>统计明细项</returns>
        static internal List<ViewItem_String> GetItem(StatInfo model)
        {
            return dal.GetItem(model);
        }
        /// <summary>
        /// 将表里所有访问统计结果取出来
        /// </summary>
        /// <param name="model">统计查询条件</param>
        /// <returns>统计结果</returns>
        public static List<StatItem> Get(StatInfo model)
        {
            string s_key = "V_Tele_" + model.WebID + "_" + model.StartTime + "_" + model.EndTime;
            object cached = HttpContext.Current.Cache.Get(s_key);
            if (cached == null)
            {
                List<StatItem> list = new List<StatItem>();
                // The list starts empty, so this branch always runs.
                if (list == null || list.Count < 1)
                {
                    list = Report.Rp_String.SingleDay(GetItem(model));
                }

                foreach (StatItem item in list)
                {
                    item.Name = item.Name == null ? "未知" : item.Name;
                    // This follows the null check so Length is never read on null.
                    item.Name = item.Name.Length < 1 ? "未知" : item.Name;
                }

                // There is no absolute expiry: the entry lapses 10 seconds after its last read,
                // and Low priority gets it evicted early under memory pressure.
                HttpContext.Current.Cache.Insert(s_key, list, null, DateTime.MaxValue, TimeSpan.FromSeconds(10), CacheItemPriority.Low, null);
                return list;
            }
            else
            {
                return (List<StatItem>)cached;
            }
        }
    }
}
