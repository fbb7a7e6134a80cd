/*
 * Builds the language report for a site and date range, cached per WebID, StartTime and EndTime
 * with a 3-second sliding expiry. On a miss an aggregated data-layer list is reshaped with
 * MultiDay. If that list is null or empty, raw items are combined with the item list from
 * Stat.Items.Language through Rp_Int.SingleDay.
 */
using System;
using System.Collections.Generic;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// 语言统计
    /// </summary>
    public class ViewLanguage
    {
        private static readonly IViewLanguage dal = AbstractFactory.GetInstance().CreateViewLanguage();

        internal static System.Collections.Generic.List<Stat.Model.ViewItem_Int> GetItem(StatInfo model)
        {
            return dal.GetItem(model);
        }

        public static List<StatItem> Get(StatInfo model)
        {
            //添加Cache
            string key = "V_Language_" + model.WebID + "_" + model.StartTime + "_" + model.EndTime;
            // Needs a current HTTP request, since the cache is reached through
            // HttpContext.Current.
            object cached = System.Web.HttpContext.Current.Cache.Get(key);
            if (cached == null)
            {
                List<StatItem> list;
                list = dal.GetList(model);
                if (list == null || list.Count < 1)
                {
                    // Unlike the column and content reports, this fallback keeps the caller's
                    // EndTime when reading the raw items.
                    list = BLL.Report.Rp_Int.SingleDay(GetItem(model), Stat.Items.Language.Get());
                }
                else
                {
                    list = BLL.Report.Rp_Int.MultiDay(list);
                }
                System.Web.HttpContext.Current.Cache.Insert(key, list, null, System.DateTime.MaxValue, TimeSpan.FromSeconds(3), System.Web.Caching.CacheItemPriority.Low, null);
                return list; 
            }
            else
            {
                return (System.Collections.Generic.List<Stat.Model.StatItem>)cached;
            }
        }
    }
}
