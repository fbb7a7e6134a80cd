/*
 * Report page for referrer category statistics of one site over a date range. Page_Load fills
 * statModel from ReportPage and ends the response with a message if the site id is not positive.
 * Show gets the rows from ViewRclass.Get with no further conversion. It draws a 3D pie chart when
 * the list is not null, then renders the item list. The response is flushed after each part.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using Stat.Report;
using Stat.Html;
using Stat.Model;
using Stat.BLL;

// 来路分类
namespace Stat.web.v
{
    public partial class STReferer : ReportPage
    {
        protected StatInfo statModel = new StatInfo();

        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = Webid;
            Stat.Model.WebSites web = Website;
            // A WebId of 0 or less ends the request before Show runs.
            if(web.WebId<=0) {Response.Write("该站点不存在！");Response.End();}
            this.Page.Title = "来路分类分析 " + web.WebName;
            statModel.GatherID = web.GatherServerID;
            statModel.StartTime = StartTime;
            statModel.EndTime = EndTime;
            Show();
        }

        protected void Show() {    

            // The same list object goes to both the chart and the list renderer.
            List<StatItem> list = ViewRclass.Get(statModel);
            ShowReport(list);   
            ShowHtml(list);
        }

        /// <summary>
        /// 绑定分类列表
        /// </summary>
        /// <param name="list">List(StatItem)</param>
        protected void ShowHtml(List<StatItem> list)
        {
            LtrTRefererList.Text = Stat.Html.ItemList.Get(list, statModel.WebID, "来路分类", "rc", statModel.StartTime.ToShortDateString(),statModel.EndTime.ToShortDateString());
            Response.Flush();
        }
        /// <summary>
        /// 显示图像
        /// </summary>
        /// <param name="list">List(StatItem)</param>
        protected void ShowReport(List<StatItem> list)
        {
            // Only the chart is guarded against a null list; ShowHtml is still called with
            // whatever Show fetched.
            if (list != null)
            {
                // Unlike the other report pages, the subtitle here uses short dates.
                // "chartDomain1" is the chart id.
                LtrRp_TReferer.Text = StatCharts.RenderChart("../StatCharts/Pie3D.swf", "", Rp_3_Pie3D.GetXML(list, "来路分类", "(" + statModel.StartTime.ToShortDateString() + "--" + statModel.EndTime.ToShortDateString() + ")", 0, "PV"), "chartDomain1", "99", "300", false, false);
                Response.Flush();
            }
        }
        private PageInfo pageModel = new PageInfo();
    }
}
