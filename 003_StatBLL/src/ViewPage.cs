/*
 * Builds the top-pages report for a site in real time. On each cache miss, GetItem reads raw
 * per-page string items and Rp_vPage.SingleDay shapes them. The result is cached for a 3-second
 * sliding window.
 */
using System;
using System.Collections.Generic;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// 页面统计
    /// </summary>
    public class ViewPage
    {
        private static readonly IViewUrlPage dal = AbstractFactory.GetInstance().CreateViewUrlPage();

        public static List<StatItem> Get(StatInfo model)
        {
            //添加Cache
            string key = "V_PvTop_" + model.WebID + "_" + model.StartTime;
            // The key holds WebID and StartTime but not EndTime. Requests with the same start and
            // different ends therefore share one entry while it lives.
            object cached = System.Web.HttpContext.Current.Cache.Get(key);
            if (cached == null)
            {
                // The list starts empty, so every miss takes the real-time branch through
                // Rp_vPage.
                List<StatItem> list = new List<StatItem>();
                if (list == null || list.Count < 1)
                {
                    //list实时查询
                    list = BLL.Report.Rp_vPage.SingleDay(GetItem(model));
                }
                else
                {
                    list = BLL.Report.Rp_String.MultiDay(list);
                }
                //Cache
                System.Web.HttpContext.Current.Cache.Insert(key, list, null, System.DateTime.MaxValue, TimeSpan.FromSeconds(3), System.Web.Caching.CacheItemPriority.Low, null);
                return list;
            }
            else
            {
                return (System.Collections.Generic.List<Stat.Model.StatItem>)cached;
            }
        }

        /// <summary>
        /// Reads the raw page items for the request straight from the data layer; Get calls it on
        /// every cache miss.
        /// </summary>
        internal static System.Collections.Generic.List<Stat.Model.ViewItem_String> GetItem(StatInfo model)
        {
            return dal.GetItem(model);
        }
    }
}
