/*
 * Builds the content report for a site in the same way as the column report. It caches per WebID,
 * StartTime and EndTime for a 3-second sliding window. It reshapes an aggregated data-layer list
 * with MultiDay, or falls back to one day of raw items labelled from the caller's website
 * structure list.
 */
using System;
using System.Collections.Generic;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// 版面统计
    /// </summary>
    public class ViewContent
    {
        private static readonly IViewContent dal = AbstractFactory.GetInstance().CreateViewContent();

        internal static System.Collections.Generic.List<Stat.Model.ViewItem_Int> GetItem(StatInfo model)
        {
            return dal.GetItem(model);
        }

        public static List<StatItem> Get(StatInfo model, System.Collections.Generic.IList<Model.WebsiteStructure> roleList)
        {
            //添加Cache
            string key = "V_Content_" + model.WebID + "_" + model.StartTime + "_" + model.EndTime;
            // The key prefix V_Content_ keeps these entries apart from the other reports that
            // share the same cache.
            object cached = System.Web.HttpContext.Current.Cache.Get(key);
            if (cached == null)
            {
                List<StatItem> list;
                list = dal.GetList(model);
                if (list == null || list.Count < 1)
                {
                    // The single-day fallback always covers StartTime to StartTime plus one day;
                    // the key still reflects the EndTime the caller asked for.
                    model.EndTime = model.StartTime.AddDays(1);
                    // Column 0 gets the entry id as text and column 1 its Name. These are the
                    // labels SingleDay receives alongside the raw items.
                    string[,] roles = new string[roleList.Count, 2];
                    for (int i = 0; i < roleList.Count; i++)
                    {
                        roles[i, 0] = roleList[i].id.ToString();
                        roles[i, 1] = roleList[i].Name;
                    }
                    list = BLL.Report.Rp_Int.SingleDay(GetItem(model), roles);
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
