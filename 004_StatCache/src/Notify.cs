/*
 * Caches notices in two ways, both tied to /CacheTxt/Notify.txt: a single notice list by id, and a
 * filtered page together with its total record count. A paged result needs two cache entries, the
 * list and a companion key ending in _RecordCount. It is served from cache only when both are
 * present; otherwise the BLL is queried and both entries are rewritten. RemoveNotifyCache clears
 * every key containing Notify_, which covers both kinds and the count entries.
 */
using System;
using System.Web;
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Cache
{
    class Notify:INotify
    {
        public IList<Model.Notify> Get(int id)
        {
            // Key example: id 7 gives Notify_7. It slides for ten minutes, far shorter than the
            // paged entries.
            string cacheKey = "Notify_" + id;
            object cached = HttpContext.Current.Cache.Get(cacheKey);
            if (cached == null)
            {
                string fullPath = "/CacheTxt/" + "Notify.txt";
                Methods.CreatFile(HttpContext.Current.Server.MapPath(fullPath));
                System.Web.Caching.CacheDependency fileDependency = new System.Web.Caching.CacheDependency(HttpContext.Current.Server.MapPath(fullPath));

                //查询数据库
                IList<Model.Notify> notify = Stat.BLL.Notify.Get(id);
                if (notify != null && notify.Count > 0)
                {
                    HttpContext.Current.Cache.Insert(cacheKey, notify, fileDependency, DateTime.MaxValue, TimeSpan.FromMinutes(10), System.Web.Caching.CacheItemPriority.Normal, null);
                }
                else
                {
                    fileDependency.Dispose();
                }
                return notify;
            }
            return (IList<Model.Notify>)cached;
        }

        public IList<Model.Notify> Get(Model.Notify notieModel, ref PageInfo pageModel)
        {
            // Sort type, paging and the filter in notieModel make up the key, so different filters
            // keep their own cached page.
            string cacheKey = "Notify_" + pageModel.SortType + "_" + pageModel.PageIndex + "_" + pageModel.PageSize + "_" + notieModel.ID + "_" + notieModel.title + "_" + notieModel.Author + "_" + notieModel.IsPass + "_" + notieModel.IsTop;
            object cachedList = HttpContext.Current.Cache.Get(cacheKey);
            object cachedCount = HttpContext.Current.Cache.Get(cacheKey + "_RecordCount");
            if (cachedList == null || cachedCount == null)
            {
                string fullPath = "/CacheTxt/" + "Notify.txt";
                Methods.CreatFile(HttpContext.Current.Server.MapPath(fullPath));
                System.Web.Caching.CacheDependency fileDependency = new System.Web.Caching.CacheDependency(HttpContext.Current.Server.MapPath(fullPath));

                //查询数据库
                IList<Model.Notify> notify = Stat.BLL.Notify.Get(notieModel, ref pageModel);
                if (notify != null && notify.Count > 0)
                {
                    HttpContext.Current.Cache.Insert(cacheKey, notify, fileDependency, DateTime.MaxValue, TimeSpan.FromHours(24), System.Web.Caching.CacheItemPriority.Low, null);
                    // Stored without the file dependency, so touching Notify.txt drops the list
                    // but leaves the count; the next call then finds the list missing and reloads
                    // both.
                    HttpContext.Current.Cache.Insert(cacheKey + "_RecordCount", pageModel.RecordCount, null, DateTime.MaxValue, TimeSpan.FromHours(24.5), System.Web.Caching.CacheItemPriority.Normal, null);
                }
                else
                {
                    fileDependency.Dispose();
                }
                return notify;
            }
            // A list hit whose count entry has gone is reloaded from the database above.
            pageModel.RecordCount = int.Parse(cachedCount.ToString());
            return (IList<Model.Notify>)cachedList;

        }
    }
}
