/*
 * HTTP handler that answers an "ip" query value with the IPinfo text of the first matching row,
 * written as uncached plain text.
 */
using System;
using System.Data;
using System.Web;
using Stat.BLL;
namespace Stat.web.MyAJAX
{
    public class HdfGetIpinfo : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            // Setting Expires to 0 and an absolute expiry one day in the past keeps browsers and
            // proxies from reusing the response.
            context.Response.Expires = 0;
            context.Response.ExpiresAbsolute = DateTime.Now.AddDays(-1);
            context.Response.ContentType = "text/plain";
            string ip = string.Empty;
            // Without an "ip" parameter the response body stays empty.
            if (HttpContext.Current.Request.QueryString["ip"] != null)
            {
                ip = HttpContext.Current.Request.QueryString["ip"].ToString();
                context.Response.Write(GetIpinfo(ip));
            }
        }

        public string GetIpinfo(string ip)
        {
            DataTable dtIp = Stat.BLL.IP.Get(ip);
            // A null table or one with no rows gives an empty string.
            if(dtIp!=null&&dtIp.Rows.Count>0){
                return dtIp.Rows[0]["IPinfo"].ToString();
            }
            return "";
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
