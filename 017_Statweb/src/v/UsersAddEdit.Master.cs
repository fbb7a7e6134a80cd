/*
 * Master page that guards user pages. Requests for statcode.aspx pass without checks. Otherwise a
 * visitor who is not a logged-in user gets a login message and the response ends. When a positive
 * wid is given, a site the user may not operate is refused with an alert and a history step back.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Security;
using Stat.Plugin;

namespace Stat.web.v
{
    public partial class UsersAddEdit : System.Web.UI.MasterPage
    {
        ISecurity security = DataFatory.CreateSecurity();

        protected void Page_Load(object sender, EventArgs e)
        {
            // The path is lower-cased first, so the statcode.aspx exemption matches any letter
            // case.
            if (Request.FilePath.ToLower().EndsWith("/statcode.aspx"))
            {
                return;
            }
            if (!security.IsUserLogin() || !security.IsUser())
            {
                Response.Write("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /></head><body>");
                Response.Write("您还没有登录，请先登录！");
                Response.Write("</body></html>");
                Response.End();
            }
            int webId = Common.Rq_Int("wid");
            // A wid of 0 or below skips the per-site check, so only requests naming a site are
            // tested against it.
            if (webId > 0 && !security.IsOperateWebSite(webId))
            {
                Common.Alert("您的操作权限不足！");
                Common.HistoryGo(-1);
                Response.End();
            }
        }
    }
}
