/*
 * Report page that shows visits by hour for the site supplied by the ReportPage base. Page_Load
 * copies the site id, gather server and date range into statModel, and Show uses that model to
 * fetch hourly rows. Show renders those rows both as a line chart and as a list. An unknown site
 * ends the response with a message instead.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;

using Stat.BLL;
using Stat.Model;
using Stat.Cache;
using Stat.Report;
using Stat.Html;
using Stat.Plugin;
namespace Stat.web.v
{
    public partial class Hour : ReportPage
    {
        IConfig config = CacheFatory.CreateConfig();
        protected StatInfo statModel = new StatInfo();
        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = Webid;
            Model.WebSites site = Website;
            if (site != null)
            {
                Page.Title = "小时统计 " + site.WebName;
                statModel.GatherID = site.GatherServerID;
                statModel.StartTime = base.StartTime;
                statModel.EndTime = base.EndTime;
                Show();
            }
            else {
                Response.Write("该站点不存在！");
                // Response.End stops processing of the page right after the message.
                Response.End();
            }

        }

        protected void Show()
        {
            // The postpone value from config is passed to Get24Hour together with statModel. The
            // resulting list feeds both the chart and the hour list.
            int Postpone = config.GetStatHourPostpone();
            List<Model.ViewDay> li = BLL.ViewHour.Get24Hour(statModel, Postpone);

            string xml_vHour, strTime;
            // Produces text of the form "(start- -end)" from the two short dates.
            strTime = "(" + statModel.StartTime.ToShortDateString() + "- -" + statModel.EndTime.ToShortDateString() + ")";
            xml_vHour = Rp_3_MSLine.GetXML_vHour(li, "24小时访问分布图", strTime, 0);
            LtrRp_Hour.Text = StatCharts.RenderChart("../StatCharts/MSLine.swf", "", xml_vHour, "chartHour", "99", "280", false, false);

            Response.Flush();

            LtrHourList.Text = HourList.Get(li);
            Response.Flush();
        }
    }
}
