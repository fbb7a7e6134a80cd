/*
 * Caches the company information list under the single key CompanyInfo. On a miss it is rebuilt
 * from Stat.BLL.Company and tied to /CacheTxt/Company.txt, which RemoveCompanyCache touches.
 */
using System;
using System.Web;
using System.Collections.Generic;
using Stat.Model;
using Stat.BLL;

namespace Stat.Cache
{
    class Company:ICompany
    {
        public IList<Model.Company> Get()
        {
            string cacheKey = "CompanyInfo";
            object cached = HttpContext.Current.Cache.Get(cacheKey);
            if (cached == null)
            {
                string fullPath = "/CacheTxt/" + "Company.txt";
                Methods.CreatFile(HttpContext.Current.Server.MapPath(fullPath));
                System.Web.Caching.CacheDependency fileDependency = new System.Web.Caching.CacheDependency(HttpContext.Current.Server.MapPath(fullPath));

                //查询数据库
                IList<Model.Company> com = Stat.BLL.Company.Get();
                // A null or empty list is not cached, so every call queries the database until
                // company rows exist; a stored list slides for 24 hours.
                if (com != null && com.Count > 0)
                {
                    HttpContext.Current.Cache.Insert(cacheKey, com, fileDependency, DateTime.MaxValue, TimeSpan.FromHours(24), System.Web.Caching.CacheItemPriority.Normal, null);
                }
                else
                {
                    fileDependency.Dispose();
                }
                return com;
            }
            return (IList<Model.Company>)cached;
        }
    }
}
