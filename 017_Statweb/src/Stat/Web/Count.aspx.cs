/*
 * Page version of the hit counter: it parses "wid" and passes it to GetStat.Get, logging
 * unparseable ids under "Stat_ERR".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Model;
using Stat.Plugin;
using Stat.BLL;


namespace Stat.Web
{
    public   class Count : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // An expiry one second in the past keeps browsers and proxies from caching the page,
            // so each load reaches the server and is counted.
            Response.Cache.SetExpires(DateTime.Now.AddSeconds(-1));
            string wid = Request["wid"];
            if (!string.IsNullOrEmpty(wid))
            {
                int iWid = 0;
                try
                {
                    iWid = Convert.ToInt32(wid);
                }
                catch
                {
                    //加入日志
                    Stat.BLL.Log.InsertUpdateDelete(new Stat.Model.Log("Insert", "Stat_ERR", "WebID：" + wid + "：", 3));
                    return;
                }
                GetStat.Get(iWid);
            }
        }
    }
}
