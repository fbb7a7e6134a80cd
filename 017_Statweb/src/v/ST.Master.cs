/*
 * Master page for the report pages. Page_Load is empty, so the layout comes from the markup's
 * header, footer and placeholders.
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
using Stat.Model;
using Stat.Cache;

namespace Stat.web.v
{
    public partial class ST : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
     
        }
    }
}
