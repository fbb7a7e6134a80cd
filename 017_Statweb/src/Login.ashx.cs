/*
 * Forwards the request according to the wid query value: anything below 1 goes to Default.aspx,
 * and any other value goes to v/Main.aspx with the same wid.
 */
using System;
using Stat.Model;
using Stat.BLL;
using Stat.Plugin;
using Stat.Security;
using Stat.Cache;

namespace Stat.web
{
    public class login : System.Web.UI.Page
    {
        int webid = 0;
        protected void Page_Load(object sender, EventArgs e)
        {
            webid = Common.Rq_Int("wid");
            if (webid < 1)
            {
                // Redirect with true ends the response, so the return below is not reached in
                // normal flow.
                Response.Redirect("Default.aspx", true);
                return;
            }
            Response.Redirect("v/Main.aspx?wid=" + webid);
        }
    }
}
