/*
 * Screen-resolution report for one site, on the same ReportPage base as the browser report. It
 * copies the base's site id, gather server id and date range into statModel. Resolution view rows
 * are then converted to stat items and rendered as a 3D pie chart followed by an HTML list.
 */
using System;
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
using Stat.Report;
using Stat.Items;

namespace Stat.web.v {
    public class SResolve : ReportPage {
        protected Literal LtrRp_Resolve;
        protected Literal LtrResolveList;

        protected StatInfo statModel = new StatInfo();
        protected void Page_Load(object sender, EventArgs e) {
            statModel.WebID = this.Webid;
            Stat.Model.WebSites webModel = this.Website;
            // A site is accepted only when its WebId is positive, not merely when a record is
            // returned.
            if (webModel.WebId > 0) {
                this.Page.Title = "分辨率类型 " + webModel.WebName;
                statModel.GatherID = webModel.GatherServerID;
                statModel.StartTime = this.StartTime;
                statModel.EndTime = this.EndTime;
                this.Show();
            } else {
                Response.Write("该站点不存在！");
                Response.End();
            }
        }
        protected void Show() {
            // The chart is rendered before the list, and both come from this single list.
            System.Collections.Generic.List<Stat.Model.StatItem> li = Stat.Items.Resolution.Get(Stat.BLL.ViewResolve.Get(statModel));
            ShowReport(li);
            ShowHtml(li);
        }

        protected void ShowHtml(System.Collections.Generic.List<Stat.Model.StatItem> list) {
            LtrResolveList.Text = Stat.Html.ItemList.Get(list, statModel.WebID
                , "屏幕分辨率", "rs", statModel.StartTime.ToShortDateString(), statModel.EndTime.ToShortDateString());
            // Flushing pushes the list output to the client immediately.
            Response.Flush();
        }
        protected void ShowReport(System.Collections.Generic.List<Stat.Model.StatItem> list) {
            string strXML = Stat.Report.Rp_3_Pie3D.GetXML(list, "屏幕分辨率", "("
                + statModel.StartTime.ToLongDateString() + "--" + statModel.EndTime.ToLongDateString() + ")", 0, "PV");
            // The chart uses the Pie3D movie with id "chartResolve", width "99" and height "300".
            LtrRp_Resolve.Text = StatCharts.RenderChart("../StatCharts/Pie3D.swf", "", strXML, "chartResolve", "99", "300", false, false);
            Response.Flush();
        }
    }
}
