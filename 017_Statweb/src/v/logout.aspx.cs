/*
 * Logs the current user out through the security layer when the page loads. It then shows a logout
 * message through Common.Alert_Top with the parent folder as target.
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
    public partial class logout : System.Web.UI.Page
    {
        ISecurity security = DataFatory.CreateSecurity();
      
        protected void Page_Load(object sender, EventArgs e)
        {
           security.LogOut();
           Common.Alert_Top("成功退出！", "../");

        }
    }
}
