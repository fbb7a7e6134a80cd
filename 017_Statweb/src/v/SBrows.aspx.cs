/*
 * Browser-type report for one site, built on the shared ReportPage base. The base supplies the
 * site id, site record and date range, which are copied into statModel. Browser view rows are
 * turned into stat items once, then rendered as a 3D pie chart and an HTML list. A missing site
 * writes a notice and ends the response.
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
using Stat.Html;
using Stat.Model;
using Stat.Items;
using Stat.Report;

namespace Stat.web.v {
    public class SBrows : Stat.Html.ReportPage {
        protected Literal LtrRp_Brows;
        protected Literal LtrBrowsList;

        protected StatInfo statModel = new StatInfo();
        protected void Page_Load(object sender, EventArgs e) {
            statModel.WebID = this.Webid;
            Stat.Model.WebSites webModel = this.Website;
            // A null site record stops the page before any query runs.
            if (webModel != null) {
                this.Page.Title = "浏览器类型 " + webModel.WebName;
                statModel.GatherID = webModel.GatherServerID;
                this.GetDateTime();
                this.Show();
            } else {
                Response.Write("该站点不存在！");
                Response.End();
            }
        }
        private void GetDateTime() {
            statModel.StartTime = this.StartTime;
            statModel.EndTime = this.EndTime;
        }
        protected void Show() {
            // Both outputs use the same list, so the chart and the table always show the same
            // figures.
            System.Collections.Generic.List<Stat.Model.StatItem> li = Stat.Items.Browser.Get(Stat.BLL.ViewBrowser.Get(statModel));
            ShowReport(li);
            ShowHtml(li);
        }
        protected void ShowHtml(System.Collections.Generic.List<Stat.Model.StatItem> list) {
            LtrBrowsList.Text = Stat.Html.ItemList.Get(list, statModel.WebID
                    , "浏览器类型", "bs", statModel.StartTime.ToShortDateString(), statModel.EndTime.ToShortDateString());
            // Flushing sends the list output to the client before the page finishes.
            Response.Flush();
        }
        protected void ShowReport(System.Collections.Generic.List<Stat.Model.StatItem> list) {
            string strXML = Stat.Report.Rp_3_Pie3D.GetXML(list, "浏览器", "("
                + statModel.StartTime.ToLongDateString() + "--" + statModel.EndTime.ToLongDateString() + ")", 0, "PV");
            // The chart uses the Pie3D movie from the shared chart folder with id "chartBrows",
            // width "99" and height "300".
            LtrRp_Brows.Text = StatCharts.RenderChart("../StatCharts/Pie3D.swf", "", strXML, "chartBrows", "99", "300", false, false);
            Response.Flush();
        }
    }

}
