/*
 * HTTP handler that removes one site's cache through the cache factory and answers with plain text
 * "ok".
 */
using System.Web;
using Stat.Plugin;
using Stat.Cache;

namespace Stat.web.API
{
    /// <summary>
    /// 清除采集服务器上站点的缓存（站点信息与栏目、内容规则），由 v/WebsiteRole.aspx 保存规则后请求
    /// </summary>
    public class Clearsitecache : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            // An exception here ends the request before "ok" is written.
            CacheFatory.CreateRemoveCache().RemoveWebsiteCache(Common.Rq_Int("webid"));
            context.Response.Write("ok");
        }

        public bool IsReusable
        {
            get
            {
                // With false, ASP.NET does not reuse one instance across requests.
                return false;
            }
        }
    }
}
