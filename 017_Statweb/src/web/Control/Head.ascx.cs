/*
 * Header control that, on every request, exposes the configured logo path as WebLogo for its
 * markup and fills the navigation literal from navigate.Get(7), rendered by Stat.Html.Navigate.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Stat.Cache;

namespace web.Control
{
    public class Head : System.Web.UI.UserControl
    {
        protected Literal c_Nav;
        IConfig config = CacheFatory.CreateConfig();
        INavigate navigate = CacheFatory.CreateNavigate();
        protected string  WebLogo;
        protected void Page_Load(object sender, EventArgs e)
        {
            WebLogo =  config.WebLogo();
            c_Nav.Text = Stat.Html.Navigate.Get(navigate.Get(7));
        }
    }
}
