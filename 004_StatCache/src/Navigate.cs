/*
 * Caches the navigation menu for each value of s under Navigate_ plus s. The menu is loaded from
 * Stat.BLL.Navigate and tied to /CacheTxt/Navigate.txt, which RemoveNavigateCache touches.
 */
using System;
using System.Web;
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Cache
{
    /// <summary>
    /// 导航菜单缓存类
    /// </summary>
    class Navigate : INavigate
    {
        public IList<Model.Navigate> Get(int s)
        {
            string cacheKey = "Navigate_" + s;
            object cached = HttpContext.Current.Cache.Get(cacheKey);
            if (cached == null)
            {
                string fullPath = "/CacheTxt/" + "Navigate.txt";
                Methods.CreatFile(HttpContext.Current.Server.MapPath(fullPath));
                System.Web.Caching.CacheDependency fileDependency = new System.Web.Caching.CacheDependency(HttpContext.Current.Server.MapPath(fullPath));

                //查询数据库
                IList<Model.Navigate> nL = Stat.BLL.Navigate.Get(s, 1);
                // Only null is left uncached; an empty menu list is stored and served from the
                // cache like any other, for up to a day of sliding expiry.
                if (nL != null)
                {
                    HttpContext.Current.Cache.Insert(cacheKey, nL, fileDependency, DateTime.MaxValue, TimeSpan.FromDays(1), System.Web.Caching.CacheItemPriority.Normal, null);
                }
                else
                {
                    fileDependency.Dispose();
                }
                return nL;
            }
            else
            {
                return (IList<Model.Navigate>)cached;
            }
        }
    }
}
