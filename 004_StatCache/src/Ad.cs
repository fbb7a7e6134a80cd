/*
 * Serves ad code and friend-link lists through the ASP.NET request cache, going to the BLL only on
 * a miss. Every method follows one pattern: build a key from its arguments and return the cached
 * object if present. On a miss it makes sure a marker text file under /CacheTxt exists, watches it
 * with a CacheDependency, queries the BLL and inserts the result. Entries slide for one day and
 * also drop out when the marker file changes, which is how RemoveCache invalidates them. GetAD
 * watches AD.txt, while every friend-link method watches the shared FL.txt, so one touch of that
 * file clears all link lists at once.
 */
using System.Web;
using System.Web.Caching;
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Cache
{
    /// <summary>
    /// 广告缓存类
    /// </summary>
    class Ad : IAd
    {
        /// <summary>
        /// 获取广告
        /// </summary>
        public string GetAD(int Posit)
        {
            // One entry per ad position: Posit 3 gives the key AD_3, and
            // RemoveCache.ClearCache("AD_") removes every such key.
            string cacheName = "AD_" + Posit;
            object cached = HttpContext.Current.Cache.Get(cacheName);
            if (cached == null)
            {
                // The marker file is created before the dependency is built, so the dependency
                // watches a file that exists; CreatFile does nothing if the file is already there.
                string fullPath = "/CacheTxt/" + "AD.txt";
                Methods.CreatFile(HttpContext.Current.Server.MapPath(fullPath));
                CacheDependency fileDependency = new CacheDependency(HttpContext.Current.Server.MapPath(fullPath));
                string str = string.Empty;
                // Only the first ad returned for the position is used; its Code string is what
                // gets cached and returned.
                IList<AD> adList = Stat.BLL.AD.GetPosit(Posit);
                if (adList.Count > 0)
                {
                    str = adList[0].Code;
                    // DateTime.MaxValue turns off absolute expiry, so apart from explicit removal
                    // the entry leaves only through the one-day sliding window or the file
                    // dependency.
                    HttpContext.Current.Cache.Insert(cacheName, str, fileDependency, System.DateTime.MaxValue, System.TimeSpan.FromDays(1), System.Web.Caching.CacheItemPriority.Normal, null);
                }
                else
                {
                    // When nothing is inserted, no cache item owns the dependency, so it is
                    // disposed here; the empty string is returned and the BLL is queried again on
                    // the next call.
                    fileDependency.Dispose();
                }
                return str;
            }
            // The cached value is the ad code string stored above.
            return cached.ToString();
        }
        /// <summary>
        /// 获取图片友情链接缓存
        /// </summary>
        public IList<FriendLink> GetImg(int num, int cType)
        {
            // Key example: num 6 and cType 2 give FL_IMG_6_2.
            string cacheName = "FL_IMG_" + num + "_" + cType;
            object cached = HttpContext.Current.Cache.Get(cacheName);
            if (cached == null)
            {
                string fullPath = "/CacheTxt/" + "FL.txt";
                Methods.CreatFile(HttpContext.Current.Server.MapPath(fullPath));
                CacheDependency fileDependency = new CacheDependency(HttpContext.Current.Server.MapPath(fullPath));

                IList<FriendLink> flList = Stat.BLL.FriendLink.Get(num, 1, 1, cType);
                // Unlike GetAD, an empty list is still cached; only a null result is left
                // uncached.
                if (flList != null)
                {
                    HttpContext.Current.Cache.Insert(cacheName, flList, fileDependency, System.DateTime.MaxValue, System.TimeSpan.FromDays(1), System.Web.Caching.CacheItemPriority.Normal, null);
                }
                else
                {
                    fileDependency.Dispose();
                }
                return flList;
            }
            return (IList<FriendLink>)cached;
        }
        /// <summary>
        /// 获取图片和文字友情链接
        /// </summary>
        public IList<FriendLink> GetImg_Txt(int num, int cType)
        {
            // Runs the same BLL query with the same arguments as GetImg(num, cType) but stores the
            // result under its own FL_Txt_ key, so the two entries expire independently.
            string cacheName = "FL_Txt_" + num + "_" + cType;
            object cached = HttpContext.Current.Cache.Get(cacheName);
            if (cached == null)
            {
                string fullPath = "/CacheTxt/" + "FL.txt";
                Methods.CreatFile(HttpContext.Current.Server.MapPath(fullPath));
                CacheDependency fileDependency = new CacheDependency(HttpContext.Current.Server.MapPath(fullPath));

                IList<FriendLink> flList = Stat.BLL.FriendLink.Get(num, 1, 1, cType);
                if (flList != null)
                {
                    HttpContext.Current.Cache.Insert(cacheName, flList, fileDependency, System.DateTime.MaxValue, System.TimeSpan.FromDays(1), System.Web.Caching.CacheItemPriority.Normal, null);
                }
                else
                {
                    fileDependency.Dispose();
                }
                return flList;
            }
            return (IList<FriendLink>)cached;
        }
        /// <summary>
        /// 获取图片友情链接缓存
        /// </summary>
        public IList<FriendLink> GetImg(int num, int cType, int Position)
        {
            // Position is appended to the key: num 6, cType 2, Position 1 give FL_IMG_6_2_1, which
            // cannot collide with the two-argument key FL_IMG_6_2.
            string cacheName = "FL_IMG_" + num + "_" + cType + "_" + Position;
            object cached = HttpContext.Current.Cache.Get(cacheName);
            if (cached == null)
            {
                string fullPath = "/CacheTxt/" + "FL.txt";
                Methods.CreatFile(HttpContext.Current.Server.MapPath(fullPath));
                CacheDependency fileDependency = new CacheDependency(HttpContext.Current.Server.MapPath(fullPath));

                IList<FriendLink> flList = Stat.BLL.FriendLink.Get(num, 1, 1, cType, Position);
                if (flList != null)
                {
                    HttpContext.Current.Cache.Insert(cacheName, flList, fileDependency, System.DateTime.MaxValue, System.TimeSpan.FromDays(1), System.Web.Caching.CacheItemPriority.Normal, null);
                }
                else
                {
                    fileDependency.Dispose();
                }
                return flList;
            }
            return (IList<FriendLink>)cached;
        }
        /// <summary>
        /// 获取图片和文字友情链接
        /// </summary>
        public IList<FriendLink> GetImg_Txt(int num, int cType, int Position)
        {
            // No separator follows the prefix: num 6, cType 2, Position 1 give FL_IMG_Txt6_2_1.
            // The key still contains FL_, so RemoveFrendLinkCache clears it.
            string cacheName = "FL_IMG_Txt" + num + "_" + cType + "_" + Position;
            object cached = HttpContext.Current.Cache.Get(cacheName);
            if (cached == null)
            {
                string fullPath = "/CacheTxt/" + "FL.txt";
                Methods.CreatFile(HttpContext.Current.Server.MapPath(fullPath));
                CacheDependency fileDependency = new CacheDependency(HttpContext.Current.Server.MapPath(fullPath));

                // Same query as GetImg(num, cType, Position); only the cache key differs.
                IList<FriendLink> flList = Stat.BLL.FriendLink.Get(num, 1, 1, cType, Position);
                if (flList != null)
                {
                    HttpContext.Current.Cache.Insert(cacheName, flList, fileDependency, System.DateTime.MaxValue, System.TimeSpan.FromDays(1), System.Web.Caching.CacheItemPriority.Normal, null);
                }
                else
                {
                    fileDependency.Dispose();
                }
                return flList;
            }
            return (IList<FriendLink>)cached;
        }

        public IList<FriendLink> GetImg_Play(int num, int cType, int Position)
        {
            // Key example: FL_Play6_2_1 for num 6, cType 2, Position 1. The BLL call matches the
            // other positioned link methods.
            string cacheName = "FL_Play" + num + "_" + cType + "_" + Position;
            object cached = HttpContext.Current.Cache.Get(cacheName);
            if (cached == null)
            {
                string fullPath = "/CacheTxt/" + "FL.txt";
                Methods.CreatFile(HttpContext.Current.Server.MapPath(fullPath));
                CacheDependency fileDependency = new CacheDependency(HttpContext.Current.Server.MapPath(fullPath));

                IList<FriendLink> flList = Stat.BLL.FriendLink.Get(num, 1, 1, cType, Position);
                if (flList != null)
                {
                    HttpContext.Current.Cache.Insert(cacheName, flList, fileDependency, System.DateTime.MaxValue, System.TimeSpan.FromDays(1), System.Web.Caching.CacheItemPriority.Normal, null);
                }
                else
                {
                    fileDependency.Dispose();
                }
                return flList;
            }
            return (IList<FriendLink>)cached;
        }

        /// <summary>
        /// 文字友情链接缓存
        /// </summary>
        /// <param name="num">limt</param>
        /// <param name="cType">项目类型</param>
        public IList<FriendLink> GetText(int num, int cType)
        {
            string cacheName = "FL_TXT" + num + "_" + cType;
            object cached = HttpContext.Current.Cache.Get(cacheName);
            if (cached == null)
            {
                string fullPath = "/CacheTxt/" + "FL.txt";
                Methods.CreatFile(HttpContext.Current.Server.MapPath(fullPath));
                CacheDependency fileDependency = new CacheDependency(HttpContext.Current.Server.MapPath(fullPath));

                // The third argument is 0 here, while the other link methods pass 1. The result is
                // keyed under FL_TXT, for example FL_TXT6_2.
                IList<FriendLink> flList = Stat.BLL.FriendLink.Get(num, 1, 0, cType);
                if (flList != null)
                {
                    HttpContext.Current.Cache.Insert(cacheName, flList, fileDependency, System.DateTime.MaxValue, System.TimeSpan.FromDays(1), System.Web.Caching.CacheItemPriority.Normal, null);
                }
                else
                {
                    fileDependency.Dispose();
                }
                return flList;
            }
            return (IList<FriendLink>)cached;
        }
    }
}
