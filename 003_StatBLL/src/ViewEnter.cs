/*
 * Entry-page report with the same cache-then-fallback flow as ItemReport but for string-keyed
 * items. Multi-day rows are merged when present; otherwise today's detail rows are summarized. The
 * data-access object is created once from the factory and shared.
 */
using System;
using System.Collections.Generic;
using Stat.IDAL;
using Stat.Model;
using System.Web;
using System.Web.Caching;

namespace Stat.BLL
{
    /// <summary>
    /// 入口页面统计
    /// </summary>
    public class ViewEnter
    {
        private static IViewEnter dal = Stat.DALFactory.AbstractFactory.GetInstance().CreateEnter();

        /// <summary>
        /// 取出入口页面访问统计明细项
        /// </summary>
        internal static List<ViewItem_String> GetItem(StatInfo model)
        {
            return dal.GetItem(model);
        }

        /// <summary>
        /// 入口页面访问统计结果
        /// </summary>
        public static List<StatItem> Get(StatInfo model)
        {
            // The key combines site id and both times, so different ranges never share an entry.
            string s_key = "V_Enter_" + model.WebID + "_" + model.StartTime + "_" + model.EndTime;
            object cached = HttpContext.Current.Cache.Get(s_key);
            if (cached == null)
            {
                List<StatItem> list = dal.GetList(model);
                if (list == null || list.Count < 1)
                {
                    list = Report.Rp_String.SingleDay(GetItem(model));
                }
                else
                {
                    list = Report.Rp_String.MultiDay(list);
                }
                // Sliding 3-second expiration with no absolute limit. Every reader in that window
                // receives this same list instance.
                HttpContext.Current.Cache.Insert(s_key, list, null, DateTime.MaxValue, TimeSpan.FromSeconds(3), CacheItemPriority.Low, null);
                return list;
            }
            return (List<StatItem>)cached;
        }
    }
}
