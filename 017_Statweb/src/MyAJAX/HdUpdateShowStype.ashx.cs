/*
 * HTTP handler that sets a site's icon display style from the webid and stype request values. It
 * answers in plain text: "ok" when the update succeeds, "no" when it fails, and "out" when webid
 * is not positive.
 */
using System.Web;
using System.Web.Services;
using Stat.Model;
using Stat.Cache;
using Stat.BLL;

namespace Stat.web.MyAJAX
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class HdUpdateShowStype : IHttpHandler {
        
        public void ProcessRequest (HttpContext context) {
            context.Response.ContentType = "text/plain";
            context.Response.Write(UpdateShowStype(Stat.Plugin.Common.Rq_Int("webid"), Stat.Plugin.Common.Rq("stype")));
        }


        /// <summary>
        /// 更新站点图标样式
        /// </summary>
        /// <param name="webid">站点id</param>
        /// <param name="stype">样式</param>
        /// <returns></returns>
        string UpdateShowStype(int webid,string stype)
        {
            // A webid below 1 is refused without calling the database layer.
            if (webid > 0)
            { 
                Stat.Model.WebSites info=new Stat.Model.WebSites();
                    info.WebId = webid;
                    info.ShowStype = stype;
                    if (Stat.BLL.WebSites.UpdateShowStype(info))
                        return "ok";
                    else
                        return "no";
            }
            else
            {
                return "out";
            }
        }

        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request.
        /// </summary>
        public bool IsReusable {
            get {
                return false;
            }
        }

    }
}
