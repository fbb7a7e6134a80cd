/*
 * Overview report for one site, built on ReportPage, which supplies Webid and Website. On the
 * first request it ends the response if the site is missing. It then copies the gather server id
 * and reads the site's top figures and the days since the site was added. It loads yesterday's and
 * today's daily views and renders a line chart of hourly page views over the last 24 whole hours.
 * The two day queries reuse statModel, so each overwrites StartTime and EndTime before it runs.
 */
using System;

namespace Stat.web.v
{
    public partial class Main1 : Stat.Html.ReportPage
    {
        private Stat.Cache.IConfig config = Stat.Cache.CacheFatory.CreateConfig();
        /// <summary>
        /// Replaced by GetTodayData and GetYesterdayData, which return null when no row exists, so
        /// both can be null after loading.
        /// </summary>
        protected Stat.Model.ViewDay tdViewModel = new Stat.Model.ViewDay();
        protected Stat.Model.ViewDay ydViewModel = new Stat.Model.ViewDay();
        protected Stat.Model.ViewTop ViewTop = new Stat.Model.ViewTop();
        protected Stat.Model.StatInfo statModel = new Stat.Model.StatInfo();
        public Stat.Model.WebSites website = null;
        protected System.Web.UI.WebControls.Literal Near24H;
        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = this.Webid;
            website = this.Website;
            if (!IsPostBack)
            {
                // Must come before the title line, which reads Website.WebName; this method ends
                // the response when Website is null.
                GetSiteInfo();
                Page.Title = Website.WebName + " 统计概况";
                GetGuaiKuang();
                ShowHourReport();
            }
        }
        private void GetSiteInfo()
        {

            // A missing site or a site id below 1 means no real site was found; Response.End stops
            // the page before any figures are loaded.
            if (Website == null || Website.WebId < 1)
            {
                Stat.Plugin.Common.Alert_Top("您查看的站点不存在！", "../");
                Response.End();
            }
            statModel.GatherID = Website.GatherServerID;
        }
        private void GetGuaiKuang()
        {
            // With no top row, ViewTop keeps the empty model created with the field.
            if (Stat.BLL.ViewTop.Get(statModel.WebID).Count > 0)
            {
                ViewTop = Stat.BLL.ViewTop.Get(statModel.WebID)[0];
            }
            // Days counts whole days only, so a site added five hours ago gives 0, which is raised
            // to 1.
            ViewTop.DaySum = DateTime.Now.Subtract(Website.AddTime).Days;
            ViewTop.DaySum = ViewTop.DaySum == 0 ? 1 : ViewTop.DaySum;
            ydViewModel = GetYesterdayData();
            tdViewModel = GetTodayData();
        }
        private Stat.Model.ViewDay GetTodayData()
        {
            // Today's window runs from 00:00 today to 00:00 tomorrow; only the first row returned
            // is used.
            statModel.StartTime = statModel.EndTime = Convert.ToDateTime(DateTime.Now.ToShortDateString());
            statModel.EndTime = statModel.EndTime.AddDays(1);
            System.Collections.Generic.List<Stat.Model.ViewDay> list = Stat.BLL.ViewDay.Get(statModel);
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            return null;
        }
        private Stat.Model.ViewDay GetYesterdayData()
        {
            // Yesterday's window runs from 00:00 yesterday to 00:00 today.
            statModel.StartTime = statModel.EndTime = Convert.ToDateTime(DateTime.Now.AddDays(-1).ToShortDateString());
            statModel.EndTime = statModel.EndTime.AddDays(1);
            System.Collections.Generic.List<Stat.Model.ViewDay> list = Stat.BLL.ViewDay.Get(statModel);
            if (list != null && list.Count > 0)
            {
                return list[0];
            }
            return null;
        }

        /// <summary>
        /// 显示小时报表
        /// </summary>
        private void ShowHourReport()
        {
            int hour = -24;
            // Both ends fall on the hour. At 14:35, dtStart is 14:00 yesterday and dtEnd is 14:00
            // today, so the title reads 24 hours.
            DateTime dtStart = Convert.ToDateTime(DateTime.Now.AddHours(hour).ToLongDateString()).AddHours(DateTime.Now.AddHours(hour).Hour);
            DateTime dtEnd = Convert.ToDateTime(DateTime.Now.ToLongDateString()).AddHours(DateTime.Now.Hour);
            string strData = Stat.Report.Rp_3_SLine.GetXML_vHour(Stat.BLL.ViewHour.GetConnect(this.statModel.WebID, dtStart, dtEnd), "最近" + dtEnd.Subtract(dtStart).TotalHours + "小时PV趋势图", dtStart.ToString() + "--" + dtEnd.ToString(), "小时", "PV", 15000, "PV", 0);
            Near24H.Text = Stat.BLL.StatCharts.RenderChart("../StatCharts/Line.swf", "", strData, "chart3", "99", "280", false, false);
        }
    }
}
