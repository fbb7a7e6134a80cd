/*
 * Reads settings from two sources and keeps them in the ASP.NET cache: single appSettings values
 * under their own names, and the system-settings rows from Stat.BLL.Systems under the key Config,
 * tied to /CacheTxt/Sys.txt. The settings getters go through the private GetConfig, each calling
 * it twice, once to test for null and once to read, and they use only row 0. When no rows exist
 * they fall back to defaults such as an empty string, 0, false or 5000. GatherServer is copied
 * into HttpContext.Application on each refill that finds rows. The user and website totals bypass
 * the cache.
 */
using System;
using System.Configuration;
using System.Web;
using System.Collections.Generic;
using Stat.Model;
using Stat.BLL;

namespace Stat.Cache
{
   class Config:IConfig
    {
        public int GetWebConfig_int(string wName)
        {
            int rValue = 0;
            if (HttpContext.Current != null)
            {
                // The value is cached under its own name with no expiry or dependency, so a
                // changed setting is seen only after the entry is removed or the application
                // restarts.
                if (HttpContext.Current.Cache[wName] == null)
                {
                    // A missing setting is cached as 0 and returned as 0 from then on.
                    if (System.Configuration.ConfigurationManager.AppSettings.Get(wName) != null)
                    {
                        rValue = int.Parse(System.Configuration.ConfigurationManager.AppSettings.Get(wName));
                    }
                    HttpContext.Current.Cache.Insert(wName, rValue);
                }
                return int.Parse(HttpContext.Current.Cache[wName].ToString());
            }
            else
            {
                // Outside a request there is no cache and no default: the raw setting is parsed on
                // every call.
                return int.Parse(System.Configuration.ConfigurationManager.AppSettings.Get(wName));
            }
        }

        public string GetWebConfig_Str(string wName)
        {
            string rValue = "";
            if (HttpContext.Current != null)
            {

                // Shares its keys with GetWebConfig_int, so asking for one name through both
                // methods reads the same entry; a missing setting is cached as an empty string.
                if (HttpContext.Current.Cache[wName] == null)
                {
                    if (System.Configuration.ConfigurationManager.AppSettings.Get(wName) != null)
                    {
                        rValue = System.Configuration.ConfigurationManager.AppSettings.Get(wName);
                    }
                    HttpContext.Current.Cache.Insert(wName, rValue);
                }
                return HttpContext.Current.Cache[wName].ToString();
            }
            else
            {
                // Outside a request the value comes straight from appSettings and is null when the
                // setting is absent.
                return System.Configuration.ConfigurationManager.AppSettings.Get(wName);
            }
        }

        private IList<Model.System> GetConfig()
        {
            object cached = HttpContext.Current.Cache.Get("Config");
            if (cached == null)
            {
                string fullPath = "/CacheTxt/" + "Sys.txt";
                Methods.CreatFile(HttpContext.Current.Server.MapPath(fullPath));
                System.Web.Caching.CacheDependency fileDependency = new System.Web.Caching.CacheDependency(HttpContext.Current.Server.MapPath(fullPath));
                IList<Stat.Model.System> sm = Stat.BLL.Systems.Get();
                if (sm != null && sm.Count > 0)
                {
                    // The indexer replaces any earlier value under the same key, and this runs
                    // on every cache refill.
                    HttpContext.Current.Application["GatherServer"] = sm[0].GatherServer;
                    // NotRemovable keeps the rows from being evicted under memory pressure; they
                    // still leave through the Sys.txt dependency, the one-day sliding window or an
                    // explicit Remove.
                    HttpContext.Current.Cache.Insert("Config", sm, fileDependency, DateTime.MaxValue, TimeSpan.FromDays(1), System.Web.Caching.CacheItemPriority.NotRemovable, null);
                    return sm;
                }
                else
                {
                    fileDependency.Dispose();
                    // Callers treat null as no settings and fall back to their defaults.
                    return null;
                }
            }
            return (List<Stat.Model.System>)cached;
        }

        public bool IsAllowUserLogin()
        {
            // IsUse must equal exactly 1; any other value means login is off.
            if (GetConfig() != null && GetConfig()[0].IsUse == 1) { return true; }
            return false;
        }
        public bool IsAllowRegister()
        {
            if (GetConfig() != null && GetConfig()[0].IsReg == 1) { return true; }
            return false;
        }
        public string WebName()
        {
            if (GetConfig() != null) { return GetConfig()[0].WebName; }
            return "";
        }
        public string WebUrl()
        {
            if (GetConfig() != null) { return GetConfig()[0].WebUrl; }
            return "";
        }
        public int ShowID()
        {
            if (GetConfig() != null) { return GetConfig()[0].ShowID; }
            return 0;
        }
        public string WebLogo()
        {
            if (GetConfig() != null) { return GetConfig()[0].WebLogo; }
            return "";
        }
        public string WebFoot()
        {
            if (GetConfig() != null) { return GetConfig()[0].WebFoot; }
            return "";
        }
        public string StatCode()
        {
            if (GetConfig() != null) { return GetConfig()[0].Stat; }
            return "";
        }
        public double Deferred()
        {
            if (GetConfig() != null)
            {
                double v = GetConfig()[0].Deferred;
                // Values below 1000 are raised to 1000: 800 becomes 1000, while 2500 stays 2500.
                // With no settings rows the result is 5000.
                v = v < 1000 ? 1000 : v;
                return v;
            }
            return int.Parse(5000.ToString());
        }
        public string WebCopy()
        {
            if (GetConfig() != null) { return GetConfig()[0].WebCopy; }
            return "";
        }
        public int GetStatHourPostpone()
        {
            int rValue = 0;
            string s = "StatHourPostpone";
            if (HttpContext.Current != null)
            {

                // Caches the same way as GetWebConfig_int under the fixed name StatHourPostpone,
                // so both methods share one cache entry.
                if (HttpContext.Current.Cache[s] == null)
                {
                    if (System.Configuration.ConfigurationManager.AppSettings.Get(s) != null)
                    {
                        rValue = int.Parse(System.Configuration.ConfigurationManager.AppSettings.Get(s));
                    }
                    HttpContext.Current.Cache.Insert(s, rValue);
                }
                return int.Parse(HttpContext.Current.Cache[s].ToString());
            }
            else
            {
                return int.Parse(System.Configuration.ConfigurationManager.AppSettings.Get(s));
            }

        }
        public int GetUserTotal()
        {
            // Not cached: each call goes to the BLL.
            return Stat.BLL.Users.GetUserSum();
        }

        public int GetWebsiteTotal()
        {
            return Stat.BLL.WebSites.GetWebSum();
        }

        public bool SetupIpTaskMode()
        {
            // When settings are missing, the Application value set by an earlier call is kept. If
            // none was ever set, the check below returns false.
            if (GetConfig() != null) { HttpContext.Current.Application["IpTaskMode"] = GetConfig()[0].IpTaskMode; }
            if (Convert.ToString(HttpContext.Current.Application["IpTaskMode"]) == "1")
            { return true; }
            return false;
        }

        public bool IsUserPwdMd5()
        {
            if (GetConfig() != null && GetConfig()[0].IsUserPwdMD5) { return true; }
            return false;
        }
    }
}
