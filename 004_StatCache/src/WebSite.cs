/*
 * Caches per-site data with no file dependency: the site record under Website_ plus the id, and
 * its rule list under StatRole_ plus the id. Each slides for one hour at Low priority, and
 * RemoveWebsiteCache removes both keys by name.
 */
using System.Web;
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Cache
{
    class WebSite : IWebSite
    {
        public Model.WebSites Get(int webid)
        {
            string cacheKey = "Website_" + webid;
            object cached = HttpContext.Current.Cache.Get(cacheKey);
            if (cached == null)
            {
                WebSites w = Stat.BLL.WebSites.GetWebSiteInfo(webid);
                // A null site is not cached, so an unknown id reaches the BLL on every call.
                if (w != null)
                {
                    HttpContext.Current.Cache.Insert(cacheKey, w, null, System.DateTime.MaxValue, System.TimeSpan.FromHours(1), System.Web.Caching.CacheItemPriority.Low, null);
                }
                return w;
            }
            return (Model.WebSites)cached;
        }
        public IList<Model.WebsiteStructure> GetRuleList(int webID)
        {
            string cacheKey = "StatRole_" + webID;
            object cached = HttpContext.Current.Cache.Get(cacheKey);
            if (cached == null)
            {
                IList<Model.WebsiteStructure> webRuleList = Stat.BLL.WebsiteStructure.GetRuleList(webID);
                HttpContext.Current.Cache.Insert(cacheKey, webRuleList, null, System.DateTime.MaxValue, System.TimeSpan.FromHours(1), System.Web.Caching.CacheItemPriority.Low, null);
                return webRuleList;
            }

            return (IList<Model.WebsiteStructure>)cached;
        }
    }
}
