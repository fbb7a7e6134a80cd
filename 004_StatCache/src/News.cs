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
            object cached = HttpContext.Current.Cache.Get(cacheKey);
            if (cached == null)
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
                else
                {
                    fileDependency.Dispose();
                }
                return news;
            }
            return (IList<Model.News>)cached;
        }

        public IList<Model.News> Get(Model.News newsModel, ref PageInfo pageModel)
        {
            // The key covers sort type, page index, page size and the filter fields of newsModel,
            // so two different filters on the same page keep their own entries.
            string cacheKey = "News_" + pageModel.SortType + "_" + pageModel.PageIndex + "_" + pageModel.PageSize + "_" + newsModel.ID + "_" + newsModel.title + "_" + newsModel.Author + "_" + newsModel.IsPass + "_" + newsModel.IsTop;
            object cachedList = HttpContext.Current.Cache.Get(cacheKey);
            object cachedCount = HttpContext.Current.Cache.Get(cacheKey + "_RecordCount");
            if (cachedList == null || cachedCount == null)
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
                    // it can outlive the list entry. Both entries are checked so that the count
                    // is read back only when both are present.
                    HttpContext.Current.Cache.Insert(cacheKey + "_RecordCount", pageModel.RecordCount,null,DateTime.MaxValue,TimeSpan.FromHours(24.5),System.Web.Caching.CacheItemPriority.Normal,null);
                }
                else
                {
                    fileDependency.Dispose();
                }
                return news;
            }
            // Both the list and its count entry were found in the cache above.
            pageModel.RecordCount = int.Parse(cachedCount.ToString());
            return (IList<Model.News>)cachedList;

        }
    }
}
