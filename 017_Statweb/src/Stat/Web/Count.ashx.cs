/*
 * Records a statistics hit for the integer website id passed as "wid". A missing or empty wid does
 * nothing. A value that does not parse is logged under "Stat_Js_ERR" and nothing is counted.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.SessionState;
using Stat.BLL;
using Stat.Model;
using Stat.Plugin;

namespace Stat.web
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    public class Count : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            string wid = HttpContext.Current.Request["wid"];
            if (!string.IsNullOrEmpty(wid))
            {
                int iWid = 0;
                try
                {
                    // Throws for text like "12a" or values beyond Int32 such as "99999999999"; the
                    // catch below logs and returns before GetStat.Get runs.
                    iWid = Convert.ToInt32(wid);
                }
                catch
                {
                    //加入日志
                    Stat.BLL.Log.InsertUpdateDelete(new Stat.Model.Log("Insert", "Stat_Js_ERR", "WebID：" + wid + "：", 3));
                    return;
                }
                GetStat.Get(iWid);
            }

        }

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
