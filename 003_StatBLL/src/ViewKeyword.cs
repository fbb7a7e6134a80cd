/*
 * Builds the search keyword report with the same cache, aggregate or single-day pattern as the
 * other report classes. It differs in using the engine data layer, ViewEngine.GetItem for the raw
 * items and Rp_ViewKeyword for shaping, and it keeps entries for a 10-second sliding window.
 */
using System;
using System.Collections.Generic;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// 搜索引擎
    /// </summary>
    [Obsolete("The class is obsolete,will be remove")]
    public class ViewKeyword
    {
        private static readonly IViewEngine dal = AbstractFactory.GetInstance().CreateViewEngine();

        /// <summary>
        /// The error flag is set, so any code that calls this method fails to compile; using the
        /// class elsewhere only raises a warning.
        /// </summary>
        [Obsolete("The method is obsolete will be remove", true)]
        public static IList<StatItem> Get(StatInfo model)
        {
            //添加Cache
            string key = "V_Keyword_" + model.WebID + "_" + model.StartTime + "_" + model.EndTime;
            object cached = System.Web.HttpContext.Current.Cache.Get(key);
            if (cached == null)
            {
                List<StatItem> list;
                list = dal.GetList(model);
                if (list == null || list.Count < 1)
                {
                    // On the fallback path the window is cut to one day from StartTime before the
                    // raw engine items are read.
                    model.EndTime = model.StartTime.AddDays(1);
                    list = BLL.Report.Rp_ViewKeyword.SingleDay(ViewEngine.GetItem(model));
                }
                else
                {
                    list = BLL.Report.Rp_ViewKeyword.MultiDay(list);
                }
                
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
