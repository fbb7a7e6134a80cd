/*
 * Sets a plain-text content type and ends the response without writing a body; with IsReusable
 * false, each request gets a new handler instance.
 */
using System.Web;
using Stat.Plugin;
using Stat.BLL;
using Stat.Model;
using Stat.Cache;
using System.Web.Services;

namespace Stat.web.MyAJAX {
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class HdfDayTask : IHttpHandler {

        public void ProcessRequest(HttpContext context) {
            context.Response.ContentType = "text/plain";
            context.Response.End();
        }

        public bool IsReusable {
            get {
                return false;
            }
        }
    }
}
