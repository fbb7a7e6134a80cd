/*
 * Looks up the gather server URL for the site id in wid through WebSites.GetGatherServerUrl. It
 * keeps that URL and the id in protected fields the .aspx markup can read. When the lookup returns
 * null, it writes a 暂时不开放申请 message and ends the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Stat.BLL;
using Stat.Plugin;
using Stat.Items;

namespace Stat.web.v
{
    public partial class StatCode1 : System.Web.UI.Page
    {
        protected string ServerUrl;
        protected int WebId;    
        protected void Page_Load(object sender, EventArgs e)
        {            
            // Common.Rq_Int("wid") supplies the site id used for the gather server lookup.
            WebId = Common.Rq_Int("wid");
           string href= WebSites.GetGatherServerUrl(WebId);
           // Only a null result stops the page; an empty string would still be stored as
           // ServerUrl.
           if (href != null)
           {
               ServerUrl = href;
           }
           else
           {
               Response.Write("Sorry! ，暂时不开放申请");
               Response.End();
           }
        }
    }
}
