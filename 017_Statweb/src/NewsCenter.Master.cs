/*
 * Master page for the news section that declares the shared head and footer controls, a panel, and
 * the top and main placeholders that content pages fill; its load handler does nothing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace Stat.web
{
    public class NewsCenter : System.Web.UI.MasterPage
    {
        protected System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::web.Control.ccHead ccHead1;
        protected Stat.web.Control.Panel Panel1;
        protected System.Web.UI.WebControls.ContentPlaceHolder cpTop;
        protected System.Web.UI.WebControls.ContentPlaceHolder cpMain;
        protected global::web.Control.ccFoot ccFoot1;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
