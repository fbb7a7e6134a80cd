/*
 * Language report for one site. The base ReportPage supplies the site id, the site record and the
 * date range. The viewing data for that range is turned into a list of language items, and the
 * same list feeds a 3D pie chart and an HTML list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Cache;
using Stat.Model;
using Stat.Html;
using Stat.BLL;
using Stat.Items;
using Stat.Report;
using Stat.Plugin;

namespace Stat.web.v
{
    public partial class SLang : Stat.Html.ReportPage
    {
        protected StatInfo statModel = new Stat.Model.StatInfo();

        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = this.Webid;
            Stat.Model.WebSites site = Website;
            // An unknown site gets a message, and Response.End stops the request so Show is never
            // reached.
            if (site != null)
            {
                this.Page.Title = "语言分析 " + site.WebName;
                // GatherID comes from the site record and is set together with the date range
                // before Show reads the model.
                statModel.GatherID = site.GatherServerID;
                statModel.StartTime = StartTime;
                statModel.EndTime = EndTime;
                Show();
            }
            else
            {
                Response.Write("该站点不存在！");
                Response.End();
            }
        }

        protected void Show()
        {
            // The list is built once and shared by both renderers, so the chart and the list show
            // the same items.
            List<StatItem> list = Language.Get(ViewLanguage.Get(statModel));
            ShowReport(list);
            ShowHtml(list);

        }
        protected void ShowHtml(List<StatItem> list)
        {

            LtrLangList.Text = ItemList.Get(list, statModel.WebID, "用户语言", "lg", statModel.StartTime.ToShortDateString(), statModel.EndTime.ToShortDateString());
            Response.Flush();
        }
        protected void ShowReport(List<StatItem> list)
        {
            // The chart subtitle is the start and end dates in long format, joined by two dashes
            // inside parentheses.
            string data = Rp_3_Pie3D.GetXML(list, "用户语言", "(" + statModel.StartTime.ToLongDateString() + "--" + statModel.EndTime.ToLongDateString() + ")", 0, "PV");
            LtrRp_Lang.Text = StatCharts.RenderChart("../StatCharts/Pie3D.swf", "", data, "chartLang", "99", "300", false, false);
            Response.Flush();
        }
    }
}
