/*
 * Shows the exit-page report for one site, with buttons that move the date range. Every request
 * reads wid, checks report power and loads the site. Dates are worked out and the report drawn
 * only on a non-postback request. The range is kept as strings in strStartTime and strEndTime and
 * in the two text boxes, and Show parses it back. Each button handler builds a new Vexit.aspx URL
 * with wid and dates and redirects, so the report always comes from a fresh GET request.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.BLL;
using Stat.Cache;
using Stat.Security;
using Stat.Model;
using Stat.Plugin;

namespace Stat.web.v
{
    public partial class Vexit : System.Web.UI.Page
    {
        private PageInfo pageModel = new PageInfo(50);
        protected StatInfo statModel = new StatInfo();

        protected void Page_Load(object sender, EventArgs e)
        {
            // WebID is set on every request, including postbacks, so the button handlers can put
            // it in their redirect URLs.
            statModel.WebID = Common.Rq_Int("wid");

            ISecurity sc = DataFatory.CreateSecurity();
            sc.CheckReportPower(statModel.WebID);
            Model.WebSites web = CacheFatory.CreateWebSite().Get(statModel.WebID);
            if (null != web)
            {
                this.Page.Title = "网站出口分析 " + web.WebName;
                pageModel.PageIndex = Common.Rq_Int("page");
                // A page below 1 becomes 1.
                pageModel.PageIndex = pageModel.PageIndex < 1 ? 1 : pageModel.PageIndex;
                // A postback only runs a button handler, and every handler redirects, so there is
                // nothing to draw here.
                if (!IsPostBack)
                {
                    statModel.StartTime = Common.Rq_DateTime("st");
                    statModel.EndTime = Common.Rq_DateTime("et");
                    DateTime to = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                    statModel.EndTime = statModel.EndTime > to ? to : statModel.EndTime;
                    // EndTime is capped at today, then StartTime is capped at EndTime.
                    statModel.StartTime = statModel.StartTime > statModel.EndTime ? statModel.EndTime : statModel.StartTime;
                    // A range longer than one day that reaches today ends yesterday instead. With
                    // st = 3 days ago and et = tomorrow, et becomes today and then yesterday. When
                    // st and et are both today, nothing changes.
                    if (statModel.StartTime != statModel.EndTime && statModel.EndTime >= to)
                    {
                        statModel.EndTime = statModel.EndTime.AddDays(-1);
                    }
                    // The chained assignment puts the same short date string into the model and
                    // the text box.
                    txtStartDate.Text = statModel.strStartTime = statModel.StartTime.ToShortDateString();
                    txtEndDate.Text = statModel.strEndTime = statModel.EndTime.ToShortDateString();
                    Show();
                }
            }
        }

        protected void Show()
        {
            // Show parses the strings back, so Page_Load must set strStartTime and strEndTime
            // before calling it.
            statModel.StartTime = Convert.ToDateTime(statModel.strStartTime);
            statModel.EndTime = Convert.ToDateTime(statModel.strEndTime);

            this.ShowHtml(ViewExit.Get(statModel));
        }

        protected void ShowHtml(DataTable dt)
        {
            string str = Stat.Html.Vexit.GetList(dt, pageModel.PageIndex, pageModel.PageSize);
            LtrVexitList.Text = str;
            Response.Flush();

            // The pager appears only when the row count exceeds one page of 50.
            if (dt.Rows.Count > pageModel.PageSize)
            {
                string url = "wid=" + statModel.WebID + "&st=" + statModel.strStartTime + "&et=" + statModel.strEndTime;
                LtrVexitPageIndex.Text = JPageIndex.GetIndex.Get(dt.Rows.Count, pageModel.PageIndex, pageModel.PageSize, url, 1, 0, 1, 6);
                Response.Flush();
            }
        }

        protected void btnTd_Click(object sender, EventArgs e)
        {
            // Start and end are both today. Page_Load leaves a one-day range ending today as it
            // is.
            string startTime = DateTime.Now.ToShortDateString();
            string endTime = DateTime.Now.ToShortDateString();
            string url = "Vexit.aspx?wid=" + statModel.WebID + "&st=" + startTime + "&et=" + endTime;
            Response.Redirect(url);
        }

        protected void btnYd_Click(object sender, EventArgs e)
        {
            string startTime = DateTime.Now.AddDays(-1).ToShortDateString();
            string endTime = DateTime.Now.AddDays(-1).ToShortDateString();
            string url = "Vexit.aspx?wid=" + statModel.WebID + "&st=" + startTime + "&et=" + endTime;
            Response.Redirect(url);
        }

        /// <summary>
        /// Seven days ago through today. Page_Load then moves the end back to yesterday because the
        /// two dates differ.
        /// </summary>
        protected void btn7d_Click(object sender, EventArgs e)
        {
            string startTime = DateTime.Now.AddDays(-7).ToShortDateString();
            string endTime = DateTime.Now.ToShortDateString();
            string url = "Vexit.aspx?wid=" + statModel.WebID + "&st=" + startTime + "&et=" + endTime;
            Response.Redirect(url);
        }

        protected void btnMd_Click(object sender, EventArgs e)
        {
            // First through last day of the current month. On the 15th, Page_Load caps the end to
            // the 15th and then moves it to the 14th. On the 1st, start and end become equal, so
            // the end stays.
            DateTime start = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            string startTime = start.ToShortDateString();
            string endTime = start.AddMonths(1).AddDays(-1).ToShortDateString();
            string url = "Vexit.aspx?wid=" + statModel.WebID + "&st=" + startTime + "&et=" + endTime;
            Response.Redirect(url);
        }

        /// <summary>
        /// Empty boxes default to today, then both dates move back one day. A range of 5th to 7th
        /// becomes 4th to 6th.
        /// </summary>
        protected void btnPro_Click(object sender, EventArgs e)
        {
            string startTime = txtStartDate.Text.ToString();
            string endTime = txtEndDate.Text.ToString();
            if (startTime == "")
            {
                startTime = DateTime.Now.ToLongDateString();
            }
            if (endTime == "")
            {
                endTime = DateTime.Now.ToLongDateString();
            }

            startTime = Convert.ToDateTime(startTime).AddDays(-1).ToShortDateString();
            endTime = Convert.ToDateTime(endTime).AddDays(-1).ToShortDateString();
            string url = "Vexit.aspx?wid=" + statModel.WebID + "&st=" + startTime + "&et=" + endTime;
            Response.Redirect(url);
        }

        protected void btnNext_Click(object sender, EventArgs e)
        {
            string startTime = txtStartDate.Text.ToString();
            string endTime = txtEndDate.Text.ToString();
            if (startTime == "")
            {
                startTime = DateTime.Now.ToLongDateString();
            }
            if (endTime == "")
            {
                endTime = DateTime.Now.ToLongDateString();
            }
            // Both dates move forward one day, and each is capped at today. Pressing this with
            // both dates set to today therefore leaves them unchanged.
            DateTime date = Convert.ToDateTime(startTime).AddDays(1);
            date = (date > Convert.ToDateTime(DateTime.Now.ToShortDateString())) ? Convert.ToDateTime(DateTime.Now.ToShortDateString()) : date;

            DateTime date2 = Convert.ToDateTime(endTime).AddDays(1);
            date2 = (date2 > Convert.ToDateTime(DateTime.Now.ToShortDateString())) ? Convert.ToDateTime(DateTime.Now.ToShortDateString()) : date2;

            startTime = date.ToShortDateString();
            endTime = date2.ToShortDateString();

            string url = "Vexit.aspx?wid=" + statModel.WebID + "&st=" + startTime + "&et=" + endTime;
            Response.Redirect(url);
        }

        protected void btnShowTime_Click(object sender, EventArgs e)
        {
            // The raw text box values go straight into the query string, and Page_Load clamps
            // them.
            string url = "Vexit.aspx?wid=" + statModel.WebID + "&st=" + txtStartDate.Text + "&et=" + txtEndDate.Text;
            Response.Redirect(url);
        }
    }
}
