/*
 * Code-behind for a page that declares a form, a grid view and a literal; its load handler is
 * empty, so this class binds nothing to them.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Plugin;
namespace Stat.web {
    public class IP : System.Web.UI.Page {
        protected HtmlForm form1;
        protected GridView GridView1;
        protected Literal Literal1;

        protected void Page_Load(object sender, EventArgs e) {

        }

    }
}
