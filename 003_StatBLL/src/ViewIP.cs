/*
 * Builds the IP report for one day of a site from raw string items passed to Rp_String.SingleDay.
 * The result is cached under WebID, StartTime and EndTime for a 10-second sliding window, longer
 * than most other reports here.
 */
using System;
using System.Collections.Generic;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// IP统计
    /// </summary>
    public class ViewIP
    {
        private static readonly IViewIP dal = AbstractFactory.GetInstance().CreateViewIP();

        internal static System.Collections.Generic.List<Stat.Model.ViewItem_String> GetItem(StatInfo model)
        {
            return dal.GetItem(model);
        }
        public static List<StatItem> Get(StatInfo model)
        {
            //添加Cache
            string key = "V_IP_" + model.WebID + "_" + model.StartTime + "_" + model.EndTime;
            // Needs a current HTTP request, since the cache is reached through
            // HttpContext.Current.
            object cached = System.Web.HttpContext.Current.Cache.Get(key);
            if (cached == null)
            {
                // The list starts empty, so on every cache miss the single-day branch runs and the
                // data layer's aggregated list is not read.
                List<StatItem> list = new List<StatItem>();
                if (list == null || list.Count < 1)
                {
                    // The query window is forced to one day from StartTime, whatever EndTime was
                    // passed; the key keeps the passed EndTime.
                    model.EndTime = model.StartTime.AddDays(1);
                    list = BLL.Report.Rp_String.SingleDay(GetItem(model));
                }
                //Cache
                System.Web.HttpContext.Current.Cache.Insert(key, list, null, System.DateTime.MaxValue, TimeSpan.FromSeconds(10), System.Web.Caching.CacheItemPriority.Low, null);
                return list;
            }
            else
            {
                return (System.Collections.Generic.List<Stat.Model.StatItem>)cached;
            }
        }
    }
}
