/*
 * Reports visits by operating system for the site and date range from ReportPage. The query result
 * is mapped through the operating system item table. That one list then feeds both a 3D pie chart
 * and an item table, each flushed as soon as it is built. An unknown site gets a plain message,
 * and the response ends there.
 */
using System;

namespace Stat.web.v
{
    /// <summary>
    /// 系统
    /// </summary>
    public class SSystem : Stat.Html.ReportPage
    {
        protected System.Web.UI.WebControls.Literal LtrRp_System;
        protected System.Web.UI.WebControls.Literal LtrSystemList;

        protected Stat.Model.StatInfo statModel = new Stat.Model.StatInfo();
      
        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = Webid;

            Stat.Model.WebSites website = Website;
            if (website.WebId > 0)
            {
                this.Page.Title = "操作系统类型 " + website.WebName;
                statModel.GatherID = website.GatherServerID;

                statModel.StartTime = StartTime;
                statModel.EndTime = EndTime ;

                Show();
            }
            else
            {
                Response.Write("该站点不存在！");
                // Ends the response, so nothing after the message is sent.
                Response.End();
            }
        }
        protected void Show()
        {
            // The same mapped list is used for the chart and the table, so both show the same
            // figures.
            System.Collections.Generic.List<Stat.Model.StatItem> slist = Stat.Items.OperatingSystem.Get(Stat.BLL.ViewSystem.Get(statModel));
            ShowReport(slist);//显示图表统计
            ShowHtml(slist);
        }
        protected void ShowHtml(System.Collections.Generic.List<Stat.Model.StatItem> list)
        {
            LtrSystemList.Text = Stat.Html.ItemList.Get(list, statModel.WebID, "操作系统", "sys", statModel.StartTime.ToShortDateString(), statModel.EndTime.ToShortDateString());
            Response.Flush();
        }
        /// <summary>
        /// 显示图表统计
        /// </summary>
        /// <param name="list"></param>
        protected void ShowReport(System.Collections.Generic.List<Stat.Model.StatItem> list)
        {
            // Short date strings follow the server's current culture.
            string Dates = "(" + statModel.StartTime.ToShortDateString() + "--" + statModel.EndTime.ToShortDateString() + ")";
            // The pie is built from the PV figure of each item.
            string XML_Text = Stat.Report.Rp_3_Pie3D.GetXML(list, "操作系统", Dates, 0, "PV");
            LtrRp_System.Text = Stat.BLL.StatCharts.RenderChart("../StatCharts/Pie3D.swf", "", XML_Text, "chartSystem", "99", "300", false, false);
            Response.Flush();
        }
    }
}
