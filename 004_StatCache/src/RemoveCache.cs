/*
 * Invalidates cache entries in two steps. ClearCache removes every HttpRuntime.Cache key that
 * contains a given text, and Methods.ChangeCache then updates the matching marker file's write
 * time, so any remaining dependent entry is also dropped. The match is a plain case-sensitive
 * substring anywhere in the key, so a prefix such as FL_ covers all friend-link keys. Site data,
 * column and area entries are removed by key or pattern, and Restart touches web.config.
 */
using System.Web;
using System.Web.Caching;
using System.Collections;
using Stat.BLL;

namespace Stat.Cache
{
    /// <summary>
    /// 删除缓存
    /// </summary>
    class RemoveCache:IRemoveCache
    {
        /// <summary>
        /// 重启程序池
        /// </summary>
        public void Restart()
        {
            // Changing web.config's write time makes ASP.NET restart the application, which
            // empties the whole in-memory cache.
            Methods.ChangeCache("/web.config");
        }

        /// <summary>
        /// 删除广告缓存
        /// </summary>
        public void RemoveAdCache()
        {
            ClearCache("AD_");
            Methods.ChangeCache("/CacheTxt/" + "AD.txt");
        }
        /// <summary>
        /// 删除友情链接缓存
        /// </summary>
        public void RemoveFrendLinkCache()
        {
            ClearCache("FL_");
            Methods.ChangeCache("/CacheTxt/" + "FL.txt");
        }
        /// <summary>
        /// 删除公司缓存
        /// </summary>
        public void RemoveCompanyCache()
        {
            ClearCache("CompanyInfo");
            Methods.ChangeCache("/CacheTxt/" + "Company.txt");
        }
        /// <summary>
        /// 删除站内信缓存
        /// </summary>
        public void RemoveMessageCache()
        {
            ClearCache("Message_");
            Methods.ChangeCache("/CacheTxt/" + "Message.txt");
        }
        /// <summary>
        /// 删除新闻缓存
        /// </summary>
        public void RemoveNewsCache()
        {
            ClearCache("News_");
            Methods.ChangeCache("/CacheTxt/" + "News.txt");
        }
        /// <summary>
        /// 删除公告缓存
        /// </summary>
        public void RemoveNotifyCache()
        {
            ClearCache("Notify_");
            Methods.ChangeCache("/CacheTxt/" + "Notify.txt");
        }
        /// <summary>
        /// 删除系统缓存
        /// </summary>
        public void RemoveSysCache()
        {
            // Any cached key containing Config is removed, not only the settings rows stored under
            // Config itself.
            ClearCache("Config");
            Methods.ChangeCache("/CacheTxt/" + "Sys.txt");
        }
        /// <summary>
        /// 删除导航菜单缓存
        /// </summary>
        public void RemoveNavigateCache()
        {
            ClearCache("Navigate_");
            Methods.ChangeCache("/CacheTxt/" + "Navigate.txt");
        }
        /// <summary>
        /// 删除网站信息缓存
        /// </summary>
        public void RemoveWebsiteCache(int webid)
        {
            // These three keys are removed by name; WebSite entries have no marker file, so
            // nothing is touched.
            System.Web.Caching.Cache Cache = HttpRuntime.Cache;
            Cache.Remove("Website_" + webid);
            Cache.Remove("Statsite_" + webid);
            Cache.Remove("StatRole_" + webid);
        }
        public void RemoveConfigCache()
        {
            // Only touches Sys_Config.txt; no key is cleared here.
            Methods.ChangeCache("/CacheTxt/" + "Sys_Config.txt"); 
        }
        public void RemoveAllCache()
        {
            System.Web.Caching.Cache Cache = HttpRuntime.Cache;
            IDictionaryEnumerator myEnumerator = Cache.GetEnumerator();
            while (myEnumerator.MoveNext())
            {
               // Every entry goes, including the NotRemovable Config rows, because priority
               // affects only eviction under memory pressure.
               Cache.Remove(myEnumerator.Key.ToString());
            }
        }

        public IDictionaryEnumerator GetAllCache()
        {
            System.Web.Caching.Cache Cache = HttpRuntime.Cache;
            return Cache.GetEnumerator(); 
        }

        public void RemoveColumnCache(int columnID)
        {
            System.Web.Caching.Cache Cache = HttpRuntime.Cache;
            IDictionaryEnumerator myEnumerator = Cache.GetEnumerator();
            while (myEnumerator.MoveNext())
            {
                // Substring match: columnID 1 also matches keys containing _Column12 or _Column10.
                if (myEnumerator.Key.ToString().IndexOf("_Column" + columnID) > -1)
                {
                    Cache.Remove(myEnumerator.Key.ToString());
                }
            }
        }
        public void RemoveAreaCache(int areaID)
        {
            System.Web.Caching.Cache Cache = HttpRuntime.Cache;
            IDictionaryEnumerator myEnumerator = Cache.GetEnumerator();
            while (myEnumerator.MoveNext())
            {
                // Same substring rule as for columns: areaID 2 also matches keys containing
                // _Area25.
                if (myEnumerator.Key.ToString().IndexOf("_Area" + areaID) > -1)
                {
                    Cache.Remove(myEnumerator.Key.ToString());
                }
            }
        }
        /// <summary>
        /// 删除页面缓存
        /// </summary>
        private static void ClearCache(string cName)
        {
            System.Web.Caching.Cache Cache = HttpRuntime.Cache;
            IDictionaryEnumerator myEnumerator = Cache.GetEnumerator();
            while (myEnumerator.MoveNext())
            {
                // Example: ClearCache("News_") removes News_5 and each paged News_ key together
                // with its _RecordCount twin.
                if (myEnumerator.Key.ToString().IndexOf(cName) > -1)
                {
                    Cache.Remove(myEnumerator.Key.ToString());
                }
            }
        }
    }
}
