/*
 * Caches the message list for each value of s under Message_ plus s. The list is loaded from
 * Stat.BLL.Message with 1 as the second argument and tied to /CacheTxt/Message.txt, which
 * RemoveMessageCache touches.
 */
using System;
using System.Web;
using System.Collections.Generic;
using Stat.Model;
using Stat.BLL;

namespace Stat.Cache
{
    /// <summary>
    /// 站内信缓存类
    /// </summary>
    class Message : IMessage
    {
        public IList<Model.Message> Get(int s)
        {
            string cacheKey = "Message_" + s;
            object cached = HttpContext.Current.Cache.Get(cacheKey);
            if (cached == null)
            {
                string fullPath = "/CacheTxt/" + "Message.txt";
                Methods.CreatFile(HttpContext.Current.Server.MapPath(fullPath));
                System.Web.Caching.CacheDependency fileDependency = new System.Web.Caching.CacheDependency(HttpContext.Current.Server.MapPath(fullPath));

                //查询数据库
                IList<Model.Message> meg = Stat.BLL.Message.Get(s,1);
                // Empty or null results are not cached, so they are queried again on the next
                // call; lists that are found slide for one day.
                if (meg != null && meg.Count > 0)
                {
                    HttpContext.Current.Cache.Insert(cacheKey, meg, fileDependency, DateTime.MaxValue, TimeSpan.FromDays(1), System.Web.Caching.CacheItemPriority.Normal, null);
                }
                else
                {
                    fileDependency.Dispose();
                }
                return meg;
            }
            return (IList<Model.Message>)cached;
        }       
    }

}
