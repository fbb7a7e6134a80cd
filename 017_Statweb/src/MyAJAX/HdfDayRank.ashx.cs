/*
 * Answers AJAX requests with a site's day rank as plain output. Values are cached under a key
 * built from today's short date and the "webid" request value. The database is queried once per
 * site per day until the cache drops the entry. A missing or non-positive webid writes nothing,
 * and the response is always ended.
 */
using System;
using System.Web;
using Stat.Plugin;
using Stat.BLL;
using Stat.Model;
using Stat.Cache;
using System.Web.Services;

namespace Stat.web.MyAJAX {
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class HdfDayRank : IHttpHandler {
        public void ProcessRequest(HttpContext context) {
            int webid = Common.Rq_Int("webid");
            if (webid > 0) {
                // For example, webid 5 gives "Ajax_DayRank_" plus today's short date plus "_5", so
                // each new day uses a fresh key.
                string CacheKey = "Ajax_DayRank_" + DateTime.Now.ToShortDateString() + "_" + webid.ToString();
                if (System.Web.HttpContext.Current.Cache.Get(CacheKey) == null) {
                    int dayrank = Stat.BLL.WebSites.GetDayRank(webid);
                    // No expiry is given, so the entry stays until the cache evicts it.
                    System.Web.HttpContext.Current.Cache.Insert(CacheKey, dayrank);
                }
                context.Response.Write(System.Web.HttpContext.Current.Cache.Get(CacheKey));
            }
            context.Response.End();
        }

        public bool IsReusable {
            get {
                return false;
            }
        }
    }
}
