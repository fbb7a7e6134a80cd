/*
 * Report page for returning-visitor statistics of one site over a date range. Page_Load fills
 * statModel from the ReportPage values and ends the response with a message if Website is null.
 * Show fetches rows through ViewReturnuser.Get and uses them unchanged. The list feeds a 3D pie
 * chart first and then an item list, each followed by a flush.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using Stat.Report;
using Stat.Html;
using Stat.Model;
using Stat.BLL;

// 访客回头率
namespace Stat.web.v
{
    public partial class SReturnuser : ReportPage
    {
        protected StatInfo statModel = new StatInfo();

        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = Webid;
            Stat.Model.WebSites web = Website;
            // Response.End stops the request for a null site, so the title line below never sees a
            // null.
            if (web == null) { Response.Write("该站点不存在！"); Response.End(); }
            this.Page.Title = "访客回头率 " + web.WebName;
            statModel.GatherID = web.GatherServerID;
            statModel.StartTime = StartTime;
            statModel.EndTime = EndTime;
            Show();
        }

        protected void Show()
        {
            // The list is passed through unchanged, with no Stat.Items conversion step.
            List<StatItem> list = ViewReturnuser.Get(statModel);
            ShowReport(list);
            ShowHtml(list);
        }

        /// <summary>
        /// 绑定分类列表
        /// </summary>
        /// <param name="list">List(StatItem)</param>
        protected void ShowHtml(List<StatItem> list)
        {
            // "ru" is the item code for the list, and the dates are given in short form.
            LtrReUserList.Text = Stat.Html.ItemList.Get(list, statModel.WebID, "访客回头率", "ru", statModel.StartTime.ToShortDateString(), statModel.EndTime.ToShortDateString());
            Response.Flush();
        }
        /// <summary>
        /// 显示图像
        /// </summary>
        /// <param name="list">List(StatItem)</param>
        protected void ShowReport(List<StatItem> list)
        {
            // Renders into the chart id "chartReuser". The subtitle uses long dates in parentheses
            // joined by "--".
            LtrRp_ReUser.Text = StatCharts.RenderChart("../StatCharts/Pie3D.swf", "", 
                Rp_3_Pie3D.GetXML(list, "访客回头率", 
                "(" + statModel.StartTime.ToLongDateString() + "--" + statModel.EndTime.ToLongDateString() + ")", 0, "PV"),
                "chartReuser", "99", "300", false, false);
            Response.Flush();
        }       

    }
}
