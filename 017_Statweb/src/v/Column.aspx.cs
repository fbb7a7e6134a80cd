/*
 * Column analysis for one site. The "wid" query value picks the site, and report access is checked
 * for it. The st and et dates are clamped so the end is no later than today at midnight and the
 * start no later than the end. Show counts views for each of the site's structure rules and passes
 * the same item list to a 3D pie chart and to an HTML table. An unknown site ends the response
 * with a message.
 */
using System;
using Stat.Cache;
using Stat.Model;
using Stat.Report;
using Stat.Security;
using Stat.Plugin;
using Stat.BLL;
using Stat.Items;
using Stat.Html;

namespace Stat.web.v
{
    public partial class Column : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Literal LtrRp_Column;
        protected StatInfo statModel = new StatInfo();
        protected System.Web.UI.WebControls.Literal LtrColumnList;
        protected System.Web.UI.WebControls.GridView GridView1;
        private IWebSite myWebsite = CacheFatory.CreateWebSite();
 

        protected void Page_Load(object sender, EventArgs e)
        {

            statModel.WebID = Common.Rq_Int("wid");
            ISecurity st = DataFatory.CreateSecurity();
            st.CheckReportPower(statModel.WebID);

            Model.WebSites myInfo = CacheFatory.CreateWebSite().Get(statModel.WebID);
            if (myInfo != null)
            {
                Page.Title = "栏目分析 " + myInfo.WebName;
                statModel.GatherID = myInfo.GatherServerID;
                statModel.StartTime = Common.Rq_DateTime("st");
                statModel.EndTime = Common.Rq_DateTime("et");
                // Rounding through a short date string gives today at 00:00, so an et in the
                // future is cut back to today's midnight.
                DateTime eDate = Convert.ToDateTime(DateTime.Now.ToShortDateString());
                statModel.EndTime = statModel.EndTime > eDate ? eDate : statModel.EndTime;
                // A start after the clamped end is moved to the end, giving an empty span rather
                // than a reversed one.
                statModel.StartTime = statModel.StartTime > statModel.EndTime ? statModel.EndTime : statModel.StartTime;
                Show();
            }
            else
            {
                Response.Write("该站点不存在！");
                Response.End();
            }
        }
        /// <summary>
        /// 输出题头信息
        /// </summary>
        protected void Show()
        {
            // The same rule list feeds both the view counts and Column.Get, so each count lines up
            // with its rule.
            System.Collections.Generic.IList<Model.WebsiteStructure> RuleList = myWebsite.GetRuleList(statModel.WebID);
            System.Collections.Generic.List<StatItem> GetNum = Stat.Items.Column.Get(
                Stat.BLL.ViewColumn.Get(statModel, RuleList),
                RuleList);

            ShowReport(GetNum);
            ShowHtml(GetNum);
        }
        /// <summary>
        ///输出Html表体,不是报表
        /// </summary>
        /// <param name="list"></param>
        protected void ShowHtml(System.Collections.Generic.List<StatItem> list)
        {
            LtrColumnList.Text = Stat.Html.ItemList.Get(
                list,
                statModel.WebID,
                "栏目分析",
                "co",
                statModel.StartTime.ToShortDateString(),
                statModel.EndTime.ToShortDateString());
            Response.Flush();
        }
        /// <summary>
        /// 输出报表XML
        /// </summary>
        /// <param name="list"></param>
        protected void ShowReport(System.Collections.Generic.List<StatItem> list)
        {
            // More than ten items skips the chart, while the table is still drawn. For example, 11
            // columns give no pie. A null list does not return here.
            if (list != null && list.Count > 10)
            {
                return;
            }

            // The subtitle shows EndTime less one day, so when et is the day after st both dates
            // in the subtitle read as st.
            string sData = Stat.Report.Rp_3_Pie3D.GetXML(list, "栏目分析", "(" + statModel.StartTime.ToLongDateString() + "--" + statModel.EndTime.AddDays(-1).ToLongDateString() + ")", 0, "PV");

            this.LtrRp_Column.Text = Stat.BLL.StatCharts.RenderChart("../StatCharts/Pie3D.swf", "", sData, "chartProvince", "99", "300", false, false);
            // Flushing sends the chart markup before ShowHtml builds the table.
            Response.Flush();
        }

    }
}
