/*
 * Report page for JavaApplets support statistics of one site over a date range. Page_Load fills
 * statModel from the ReportPage values and ends the response with a message if Website is null.
 * Show fetches rows through ViewJavaApplet.Get and converts them with Stat.Items.JavaApplet.Get.
 * One list then drives both a 3D pie chart and an item list, with a flush after each so output
 * reaches the client in stages.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using Stat.Report;
using Stat.Html;
using Stat.Model;
using Stat.BLL;

// JavaApplets支持情况
namespace Stat.web.v
{
    public partial class SJavaApplets : ReportPage
    {
        protected StatInfo statModel = new StatInfo();

        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = Webid;
            Stat.Model.WebSites web = Website;
            // This check tests for null rather than a non-positive WebId. Response.End stops the
            // request before Show runs.
            if (web == null) { Response.Write("该站点不存在！"); Response.End(); }
            this.Page.Title = "支持 JavaApplets 情况 " + web.WebName;
            statModel.GatherID = web.GatherServerID;
            statModel.StartTime = StartTime;
            statModel.EndTime = EndTime;
            Show();
        }

        protected void Show()
        {
            // Stat.Items is written out in full because this file has no using for it.
            List<StatItem> list = Stat.Items.JavaApplet.Get(ViewJavaApplet.Get(statModel));
            ShowReport(list);   
            ShowHtml(list);
        }

        /// <summary>
        /// 绑定分类列表
        /// </summary>
        /// <param name="list">List(StatItem)</param>
        protected void ShowHtml(List<StatItem> list)
        {
            // "ja" is the item code for the list, and the dates are given in short form.
            LtrJavaAppletList.Text = Stat.Html.ItemList.Get(list, statModel.WebID, "JavaApplets 支持", "ja", statModel.StartTime.ToShortDateString(), statModel.EndTime.ToShortDateString());
            Response.Flush();
        }
        /// <summary>
        /// 显示图像
        /// </summary>
        /// <param name="list">List(StatItem)</param>
        protected void ShowReport(List<StatItem> list)
        {
            // Renders into the chart id "chartJava". The subtitle uses long dates in parentheses
            // joined by "--".
            LtrRp_JavaApplet.Text = StatCharts.RenderChart("../StatCharts/Pie3D.swf", "", 
                Rp_3_Pie3D.GetXML(list, "JavaApplets 支持 情况", 
                "(" + statModel.StartTime.ToLongDateString() + "--" + statModel.EndTime.ToLongDateString() + ")", 0, "PV"),
                "chartJava", "99", "300", false, false);
            Response.Flush();
            
        }      
    }
}
