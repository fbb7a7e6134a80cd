using System;
using System.Web;
using System.Collections.Generic;
using Stat.Model;
using Stat.BLL;


namespace Stat.Cache
{
    class News:INews
    {
        /// <summary>
        /// Single news lookups slide for only ten minutes, far shorter than the paged lists below.
        /// </summary>
        public IList<Model.News> Get(int id)
        {
            string cacheKey = "News_" + id;
            if (HttpContext.Current.Cache.Get(cacheKey) == null)
            {
                string fullPath = "/CacheTxt/" + "News.txt";
                Methods.CreatFile(HttpContext.Current.Server.MapPath(fullPath));
                System.Web.Caching.CacheDependency fileDependency = new System.Web.Caching.CacheDependency(HttpContext.Current.Server.MapPath(fullPath));

                //查询数据库
                IList<Model.News> news = Stat.BLL.News.Get(id);
                if (news != null && news.Count > 0)
                {
                    HttpContext.Current.Cache.Insert(cacheKey, news, fileDependency, DateTime.MaxValue, TimeSpan.FromMinutes(10), System.Web.Caching.CacheItemPriority.Normal, null);
                }
                return news;
            }
            return (IList<Model.News>)HttpContext.Current.Cache.Get(cacheKey);
        }

        public IList<Model.News> Get(Model.News newsModel, ref PageInfo pageModel)
        {
            // The key covers sort type, page index and page size only. The filter fields of
            // newsModel play no part, so two different filters on the same page share one entry.
            string cacheKey = "News_" + pageModel.SortType + "_" + pageModel.PageIndex + "_" + pageModel.PageSize;
            if (HttpContext.Current.Cache.Get(cacheKey) == null)
            {
                string fullPath = "/CacheTxt/" + "News.txt";
                Methods.CreatFile(HttpContext.Current.Server.MapPath(fullPath));
                System.Web.Caching.CacheDependency fileDependency = new System.Web.Caching.CacheDependency(HttpContext.Current.Server.MapPath(fullPath));

                //查询数据库
                IList<Model.News> news = Stat.BLL.News.Get(newsModel,ref pageModel);
                if (news != null && news.Count > 0)
                {
                    HttpContext.Current.Cache.Insert(cacheKey, news, fileDependency, DateTime.MaxValue, TimeSpan.FromHours(24), System.Web.Caching.CacheItemPriority.Low, null);
                    // The record count has no file dependency and slides half an hour longer, so
                    // it can outlive the list entry. The list is checked first so that the count
                    // is read back only on a hit.
                    HttpContext.Current.Cache.Insert(cacheKey + "_RecordCount", pageModel.RecordCount,null,DateTime.MaxValue,TimeSpan.FromHours(24.5),System.Web.Caching.CacheItemPriority.Normal,null);
                }
                return news;
            }
            // This throws if the list is still cached but its count entry was evicted, because the
            // result of Get is null here.
            pageModel.RecordCount = int.Parse(HttpContext.Current.Cache.Get(cacheKey + "_RecordCount").ToString());
            return (IList<Model.News>)HttpContext.Current.Cache.Get(cacheKey);

        }
    }
}
