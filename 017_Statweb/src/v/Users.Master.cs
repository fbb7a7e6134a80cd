/*
 * Master page for the user area that stops any request whose caller is not both logged in and in
 * the user role. Such a request gets a minimal UTF-8 page with a login prompt, and the response is
 * ended. Otherwise it reads the "wid" query value and, on first load, calls GetTop1, whose body is
 * empty.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Data.SqlClient;
using Stat.Plugin;
using Stat.BLL;
using Stat.Model;

namespace Stat.web.v
{
    public class Users : System.Web.UI.MasterPage
    {
        protected System.Web.UI.WebControls.ContentPlaceHolder head;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::web.Control.ccHead ccHead1;
        protected System.Web.UI.WebControls.Literal LtrTitle;
        protected System.Web.UI.WebControls.Literal LtrContent;
        protected Ad_Txt Ad_Txt1;
        protected System.Web.UI.WebControls.ContentPlaceHolder cpMain;
        protected BotAD_All BotAD_All1;
        protected global::web.Control.ccFoot ccFoot1;

        Stat.Security.ISecurity security = Stat.Security.DataFatory.CreateSecurity();

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both checks must pass, so a logged-in account without the user role is also turned
            // away here.
            if(!security.IsUserLogin()||!security.IsUser())
            {
                 Response.Write("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /></head><body>");
                 Response.Write("您还没有登录，请先登录！");
                 Response.Write("</body></html>");
                 Response.End();
            }

            // Response.End above stops the request, so this line runs only for callers who passed
            // both checks.
            int webID = Common.Rq_Int("wid");
            if (!IsPostBack)
            {
                GetTop1();
            }
        }

        protected void GetTop1()
        {
        }
    }
}
