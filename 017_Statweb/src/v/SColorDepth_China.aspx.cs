/*
 * Report page for colour-depth statistics of one site over a date range. Page_Load fills statModel
 * from the ReportPage values Webid, Website, StartTime and EndTime. If the site id is not
 * positive, it writes a message and ends the response. Show fetches rows through
 * ViewColorDepth.Get and converts them with Stat.Items.ColorDepth.Get. The same list then feeds a
 * 3D pie chart and an item list, and the response is flushed after each.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using Stat.Report;
using Stat.Html;
using Stat.Model;
using Stat.BLL;
using Stat.Items;

// 颜色质量
namespace Stat.web.v
{
    public partial class SColorDepth : ReportPage
    {
        protected StatInfo statModel = new StatInfo();

        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = Webid;
            Stat.Model.WebSites web = Website;
            // Response.End stops processing here, so Show never runs for a site id of 0 or less.
            if(web.WebId<=0) {Response.Write("该站点不存在！");Response.End();}
            this.Page.Title = "颜色质量 " +web.WebName;
            // The gather server id comes from the site record and is passed to the data query
            // along with the date range.
            statModel.GatherID = web.GatherServerID;
            statModel.StartTime = StartTime;
            statModel.EndTime = EndTime;
            Show();
        }

        protected void Show()
        {

            List<StatItem> list = Stat.Items.ColorDepth.Get(ViewColorDepth.Get(statModel));
            ShowReport(list);   
            ShowHtml(list);
        }

        /// <summary>
        /// 绑定分类列表
        /// </summary>
        /// <param name="list">List(StatItem)</param>
        protected void ShowHtml(List<StatItem> list)
        {
            // "cd" is the item code passed to ItemList, and the dates are given in short form.
            LtrColorList.Text = Stat.Html.ItemList.Get(list, statModel.WebID, "颜色质量", "cd", statModel.StartTime.ToShortDateString(), statModel.EndTime.ToShortDateString());
            Response.Flush();
        }
        /// <summary>
        /// 显示图像
        /// </summary>
        /// <param name="list">List(StatItem)</param>
        protected void ShowReport(List<StatItem> list)
        {
            // The chart subtitle puts the long start and end dates in parentheses joined by "--".
            // "chartLang" is the chart id given to RenderChart.
            LtrRp_Color.Text = StatCharts.RenderChart("../StatCharts/Pie3D.swf", "", 
                Rp_3_Pie3D.GetXML(list, "颜色质量", 
                "(" + statModel.StartTime.ToLongDateString() + "--" + statModel.EndTime.ToLongDateString() + ")", 0, "PV"),
                "chartLang", "99", "300", false, false);
            Response.Flush();
        }       
    }
}
