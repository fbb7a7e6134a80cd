/*
 * Writes the cached site footer followed by the cached statistics code into ltrFoot, and flushes
 * the response on the first GET.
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
    public partial class ccFoot : System.Web.UI.UserControl
    {
        private IConfig config = CacheFatory.CreateConfig();
        protected void Page_Load(object sender, EventArgs e)
        {
            ltrFoot.Text = config.WebFoot()+config.StatCode();
            if (!this.Page.IsPostBack)
            {
                // Flushes only on a first load; postbacks are not flushed here.
                Response.Flush();
            }
        }
    }
}
