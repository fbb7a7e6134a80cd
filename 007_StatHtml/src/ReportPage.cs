/*
 * Base page for report screens: it exposes request parameters as typed properties, clamps the
 * report start and end dates, guards the date range in its constructor and runs a report
 * permission check for the site id during init. Properties are not cached; each read goes back to
 * the request, and StartTime reads EndTime to clamp itself.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Stat.Model;
using Stat.Security;
using Stat.Cache;
using Stat.Plugin;

namespace Stat.Html
{
    public class ReportPage : System.Web.UI.Page, IRequiresSessionState
    {


        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // base.OnInit runs before the check, and the check is passed Webid, read from the
            // "wid" parameter.
            ISecurity iSecurity = DataFatory.CreateSecurity();
            //检查权限
            iSecurity.CheckReportPower(Webid);
        }

        /// <summary>
        /// Ranges over 30 days end the response; this runs in the constructor, before the page's
        /// Response exists, so it writes through the current request context.
        /// </summary>
        public ReportPage()
        {
            if (this.EndTime.Subtract(this.StartTime).TotalDays > 30)
            {
                HttpContext.Current.Response.Write("请不要手动修改地址栏参数，2个时间差不能够大于30天!");
                HttpContext.Current.Response.End();
            }
        }

        #region 访问参数

        public int EngineId
        {
            get { return Common.Rq_Int("e"); }
        }

        public string Keyword
        {
            get { return Common.Rq("k"); }
        }

        public int Webid
        {
            get { return Common.Rq_Int("wid"); }
        }

        public string ParmIp
        {
            get { return Common.Rq("ip"); }
        }

        public int ParmBrowserID
        {
            get { return Common.Rq_Int("bs"); }
        }

        public int ParmOperatingSystemId
        {
            get { return Common.Rq_Int("sys"); }
        }

        public int ParmResolutionId
        {
            get { return Common.Rq_Int("rs"); }
        }

        public int ParmLanguageId
        {
            get { return Common.Rq_Int("lg"); }
        }

        public int ParmColorDepthId //浏览器色彩Id
        {
            get { return Common.Rq_Int("cd"); }
        }

        public int ParmVisitNumber //访问次数
        {
            get { return Common.Rq_Int("ru"); }
        }

        public int ParmNetClrVersionId
        {
            get { return Common.Rq_Int("fw"); }
        }

        public int ParmCoId
        {
            get { return Common.Rq_Int("co"); }
        }

        public int ParmCtId
        {
            get { return Common.Rq_Int("ct"); }
        }

        /// <summary>
        /// Returns -1 when "ax" is absent from the request collections, so callers can tell a
        /// missing flag from any value Common.Rq_Int reads.
        /// </summary>
        public int ParmIsAlexa
        {
            get
            {
                if (HttpContext.Current.Request["ax"] != null)
                {
                    return Common.Rq_Int("ax");

                }
                return -1;
            }
        }

        /// <summary>
        /// Like ParmIsAlexa, -1 marks a missing "ja" parameter.
        /// </summary>
        public int ParmIsJava
        {
            get
            {
                
                if (HttpContext.Current.Request["ja"] != null)
                {
                    return Common.Rq_Int("ja");
                }
                return -1 ;
            }
        }

        public int PageIndex
        {
            get
            {
                int p = Plugin.Common.Rq_Int("page");
                // Values of zero or below become page 1.
                return p <= 0 ? 1 : p;
            }
        }


        #endregion


        #region 处理时间

        /// <summary>
        /// Dates before 2000-1-1 fall back to today at midnight; any other value later than EndTime
        /// is capped at EndTime.
        /// </summary>
        public DateTime StartTime
        {

            get
            {
                DateTime dt = Plugin.Common.Rq_DateTime("st");
                if (dt < DateTime.Parse("2000-1-1 00:00:00")) { return Convert.ToDateTime(DateTime.Now.ToShortDateString()); }
                else if (dt > this.EndTime) { dt = this.EndTime; }
                return dt;

            }
        }

        public DateTime EndTime
        {

            get
            {

                // A blank "et" becomes DateTime.MinValue, which falls below the 2000-1-1 floor, so
                // the default end is tomorrow at midnight, and any later value is capped there
                // too. With no dates given, the range is today 00:00 to tomorrow 00:00, one day.
                DateTime dt = Plugin.Common.Rq("et") == "" ? DateTime.MinValue : Plugin.Common.Rq_DateTime("et");
                DateTime sdt = Convert.ToDateTime(DateTime.Now.AddDays(1).ToShortDateString());
                if (dt < DateTime.Parse("2000-1-1 00:00:00")) { return sdt; }
                else if (dt > sdt) { return sdt; }
                return dt;
            }
        }


        #endregion


        #region 基础信息

        public WebSites Website
        {
            get
            {
                // Falls back to a new, empty WebSites when the cache has nothing for Webid, so
                // this getter does not return null.
                WebSites web = CacheFatory.CreateWebSite().Get(Webid);

                if (web != null)
                {
                    return web;
                }
                return new WebSites();
            }
        }

        #endregion

    }
}
