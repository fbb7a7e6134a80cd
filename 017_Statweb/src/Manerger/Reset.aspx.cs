/*
 * Gives an administrator a single button that empties all caches, calls Restart, and then shows an
 * alert and sends the browser to the site root.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Cache;
using Stat.Plugin;
using Stat.Security;

namespace Stat.web.Manerger
{
    public partial class Reset : System.Web.UI.Page
    {
        IRemoveCache myCache = CacheFatory.CreateRemoveCache();
        ISecurity security = DataFatory.CreateSecurity();
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void Button1_Click(object sender, EventArgs e)
        {
            // Caches are removed before Restart runs, and the alert is reached only if neither
            // call throws.
            myCache.RemoveAllCache();
            myCache.Restart();
            Common.Alert("操作成功！", "/");
        }
    }
}
