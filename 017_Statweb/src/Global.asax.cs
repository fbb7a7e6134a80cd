/*
 * Application-wide event handlers, most of them empty. An unhandled error is written to the log
 * table together with the request URL and the exception details. Application shutdown writes a log
 * entry, waits one second, and then issues an HTTP GET to the address stored under the IISPostUrl
 * setting.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.Caching;
using System.Web.Configuration;
using Stat.Plugin;
using Stat.BLL;
using Stat.Model;
using Stat.Cache;
using System.Threading;
using System.Net;

namespace Stat.web
{
    public class Global : System.Web.HttpApplication
    {

        protected void Application_Start(object sender, EventArgs e)
        {
        }

        protected void Session_Start(object sender, EventArgs e)
        {

        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {

        }

        protected void Application_AuthenticateRequest(object sender, EventArgs e)
        {

        }

        protected void Application_Error(object sender, EventArgs e)
        {
            // GetBaseException walks InnerException down to the innermost exception, so the
            // message, source, target site and stack trace logged below describe the root failure
            // rather than the wrapper.
            Exception exc = Server.GetLastError().GetBaseException();
            string logMessage = "异常路径：" + Request.Url.ToString()
             + "异常实例：" + exc.InnerException
             + "当前实例Message：" + exc.Message
             + "当前实例Source：" + exc.Source
             + "当前实例TargetSite：" + exc.TargetSite
             + "当前实例StackTrace：" + exc.StackTrace
             + "异常发生时间：" + DateTime.Now;
            // The record is an Insert under the name Application_Err; nothing here catches a
            // failure of the logging call itself.
            Stat.BLL.Log.InsertUpdateDelete(
                new Stat.Model.Log("Insert", "Application_Err", logMessage, 3));
        }

        protected void Session_End(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 应用程序关闭时由 ASP.NET 运行时触发，记录日志并请求配置的地址
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Application_End(object sender, EventArgs e)
        {
            Stat.BLL.Log.InsertUpdateDelete(
                new Stat.Model.Log("Insert", "Application_End", 1));
            IConfig m_config = CacheFatory.CreateConfig();
            // The shutting-down thread pauses one second after writing the log entry and before
            // the request is built.
            Thread.Sleep(1000);
            string url = m_config.GetWebConfig_Str("IISPostUrl");
            HttpWebRequest wReq = (HttpWebRequest)WebRequest.Create(url);
            // GetResponse blocks until the server answers and throws WebException on an error
            // status or a connection failure; the response stream is obtained but not read.
            HttpWebResponse wResp = (HttpWebResponse)wReq.GetResponse();
            wResp.GetResponseStream();
        }
    }
}
