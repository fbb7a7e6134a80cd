/*
 * HTTP handler that answers a plain-text username check. Only a request with t=Reg is handled: the
 * "n" query value goes to the user lookup, and the integer result is mapped to a short text code.
 * Any other t value, or none, gets an empty reply.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Web.SessionState;
using System.Web.Services;

namespace web.MyAJAX
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]

    public class HdCheckUser : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string type = "";
            if (HttpContext.Current.Request.QueryString["t"] != null)
            {
                type = HttpContext.Current.Request.QueryString["t"].ToString();
            }

            if (type == "Reg")
            {
                string name = HttpContext.Current.Request.QueryString["n"].ToString();
                context.Response.Write(IsReg(name));
                context.Response.End();
            }
        }

        /// <summary>
        /// A result above 0 maps to "0", exactly 0 to "ok", -1 to "err" and any other negative
        /// value to "no"; for example, a result of 3 returns "0".
        /// </summary>
        private string IsReg(string EnName)
        {
            int isreg = Stat.BLL.Users.CheckUserName(EnName);
            if (isreg > 0)
            {
                return "0";
            }

            if (isreg == 0)
            {
                return "ok";
            }
            if (isreg == -1)
            {
                return "err";
            }
            return "no";
        }

        public bool IsReusable
        {
            get
            {
                // Returning false means a handler instance is not reused for later requests.
                return false;
            }
        }
    }
}
