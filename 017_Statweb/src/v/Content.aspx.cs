/*
 * Builds the content analysis report for one site. Page_Load reads wid, runs the report power
 * check, loads the site from the cache, clamps the date range and calls Show. Show gets the site's
 * structure rules, groups the view data into column items, and gives the same list to ShowReport
 * (a 3D pie chart) and ShowHtml (a table), flushing after each. An unknown site ends the response
 * with a message.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Stat.Plugin;
using Stat.Model;
using Stat.Cache;
using Stat.Security;
using Stat.Report;
using Stat.BLL;
using Stat.Items;
using Stat.Html;

namespace Stat.web.v
{
    public partial class Content : System.Web.UI.Page
    {
        /// <summary>
        /// Cache-backed site source, used in Show for structure rules. Page_Load creates its own
        /// instance for the site lookup.
        /// </summary>
        private IWebSite myWebsite = CacheFatory.CreateWebSite();
        protected StatInfo statModel = new StatInfo();

        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = Common.Rq_Int("wid");
            ISecurity sc = DataFatory.CreateSecurity();
            sc.CheckReportPower(statModel.WebID);
            Model.WebSites web = CacheFatory.CreateWebSite().Get(statModel.WebID);
            if (null != web)
            {
                this.Page.Title = "内容分析 " + web.WebName;
                statModel.GatherID = web.GatherServerID;
                statModel.StartTime = Common.Rq_DateTime("st");
                statModel.EndTime = Common.Rq_DateTime("et");
                // Round-tripping through the short date string gives today at midnight.
                DateTime to = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                statModel.EndTime = statModel.EndTime > to ? to : statModel.EndTime;
                // EndTime never passes today and StartTime never passes EndTime. For example, st =
                // 5th and et = a future date give et = today. Then st = 20th with et = 10th gives
                // st = 10th.
                statModel.StartTime = statModel.StartTime > statModel.EndTime ? statModel.EndTime : statModel.StartTime;

                this.Show();
            }
            else
            {
                Response.Write("该站点不存在！");
                Response.End();
            }
        }

        protected void Show()
        {
            IList<Model.WebsiteStructure> structureList = myWebsite.GetRuleList(statModel.WebID);
            List<StatItem> list = Stat.Items.Column.Get(ViewContent.Get(statModel, structureList), structureList);

            this.ShowReport(list);
            this.ShowHtml(list);
        }

        protected void ShowHtml(List<StatItem> list)
        {
            LtrContentList.Text = ItemList.Get(list, statModel.WebID, "内容分析", "ct", statModel.StartTime.ToShortDateString(), statModel.EndTime.ToShortDateString());
            Response.Flush();
        }

        protected void ShowReport(List<StatItem> list)
        {
            // The chart is skipped when the list has more than 10 items. A null list or one with
            // up to 10 items goes on to chart rendering.
            if (null != list && (list.Count > 10))
            {
                return;
            }
            List<StatItem> listItem = list;
            string title = "内容分析";
            // The subtitle's range ends one day before EndTime.
            string sub = "(" + statModel.StartTime.ToLongDateString() + "--" + statModel.EndTime.AddDays(-1).ToLongDateString() + ")";
            string strData = Rp_3_Pie3D.GetXML(listItem, title, sub,0, "PV");

            // Renders the pie chart from the generated XML. The id is chartProvince and the size
            // arguments are "99" and "300".
            LtrRp_Content.Text = StatCharts.RenderChart("../StatCharts/Pie3D.swf", "", strData, "chartProvince", "99", "300", false, false);
            Response.Flush();
        }
    }
}
