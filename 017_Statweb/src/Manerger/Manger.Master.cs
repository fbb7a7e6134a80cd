/*
 * Master page that guards every page built on it. With no administrator logged in, it writes a
 * short UTF-8 notice and ends the response. Otherwise it takes the file name of the requested page
 * and asks the security object whether the administrator holds the power for it. If not, it shows
 * an alert, steps back in the browser history and ends the response.
 */
using System;
using Stat.Cache;
using Stat.Plugin;

using Stat.Security;

namespace Stat.web.Manerger
{
    public partial class Manger : System.Web.UI.MasterPage
    {
        private ISecurity security = DataFatory.CreateSecurity();
        protected System.Web.UI.WebControls.ContentPlaceHolder head;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::web.Control.ccHead ccHead1;
        protected global::Stat.web.Manerger.MPanel MPanel1;
        protected System.Web.UI.WebControls.ContentPlaceHolder cpTop;
        protected System.Web.UI.WebControls.ContentPlaceHolder cpMSG;
        protected System.Web.UI.WebControls.ContentPlaceHolder cpMain;
        protected global::web.Control.ccFoot ccFoot1;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!security.IsMasterLogin())
            {
                Response.Write("<html><head><meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\" /></head><body>");
                Response.Write("您还没有登录，请先登录！");
                Response.Write("</body></html>");
                // Response.End stops the request here, so the power check below runs only for a
                // logged-in administrator.
                Response.End();
              
            }

            string str = System.Web.HttpContext.Current.Request.AppRelativeCurrentExecutionFilePath;
            // The name is the part after the last "/": "~/Manerger/MNotify.aspx" gives
            // "MNotify.aspx".
            if (!security.CheckMasterPower(str.Substring(str.LastIndexOf("/") + 1)))
            {
                Common.Alert("Sorry! 您没有此项【操作权限】！");
                Common.HistoryGo(-1);
                Response.End();
            }
        }
    }
}
