/*
 * Code-behind whose load handler is empty; it only declares the ltrMsg literal.
 */
using System;
using Stat.BLL;
using Stat.Model;

namespace Stat.web.Manager
{
    public partial class ShowTask : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Literal ltrMsg;
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
    }
}
