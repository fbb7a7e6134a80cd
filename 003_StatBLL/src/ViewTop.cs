/*
 * Returns the top list for one site from the data layer, cached under "V_Top_" plus the site id
 * with a 3-second sliding expiry.
 */
using System;
using System.Collections.Generic;
using Stat.Model;
using Stat.IDAL;
using Stat.DALFactory;

namespace Stat.BLL
{
    /// <summary>
    /// 广告统计
    /// </summary>
    public class ViewTop
    {
        private static readonly IViewTop dal = AbstractFactory.GetInstance().CreateViewTop();

        public static IList<Stat.Model.ViewTop> Get(int webid)
        {
            string key = "V_Top_" + webid;
            // On a miss this empty list is replaced by the data-layer result; it is never returned
            // as it stands.
            IList<Stat.Model.ViewTop> model = new List<Stat.Model.ViewTop>();
            object cached = System.Web.HttpContext.Current.Cache.Get(key);
            if (cached == null)
            {
                model = dal.Get(webid);
                System.Web.HttpContext.Current.Cache.Insert(key, model, null, System.DateTime.MaxValue, TimeSpan.FromSeconds(3), System.Web.Caching.CacheItemPriority.Low, null);
                return model;
            }
            else
            {
                return (IList<Stat.Model.ViewTop>)cached;
            }
        }
    }
}
