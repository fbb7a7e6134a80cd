/*
 * Network access provider report for one site covering a single day. On the first load it fills a
 * stat model and queries the provider items once. Show hands that list to a 3D pie chart and to an
 * HTML item list, flushing each literal after it is set.
 */
using System;

namespace Stat.web.v
{
 /// <summary>
    /// 网络接入商分析
    /// </summary>
    public class STele : Stat.Html.ReportPage
    {
        protected System.Web.UI.WebControls.Literal LtrRp_Tele;
        protected System.Web.UI.WebControls.Literal LtrTeleList;

        //站点对象
        protected Stat.Model.StatInfo statModel = new Stat.Model.StatInfo();

        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = Webid;

            Stat.Model.WebSites website = Website;
            if (website!= null)
            {
                this.Page.Title = "网络接入商 " + website.WebName;
                statModel.GatherID = website.GatherServerID;
                if (!IsPostBack)
                {
                    statModel.StartTime =  StartTime ;
                    // The end is always one day after the start, and the base page's EndTime is
                    // not used; a start at midnight of day D gives an end at midnight of day D+1.
                    statModel.EndTime = statModel.StartTime.AddDays(1);

                    Show();
                }
            }
            else
            {
                Response.Write("该站点不存在！");
                Response.End();
            }
        }
        //显示统计
        protected void Show()
        {
            System.Collections.Generic.List<Stat.Model.StatItem> slist = Stat.BLL.ViewTele.Get(statModel);
            ShowReport(slist);//显示图表统计
            ShowHtml(slist);
        }
        protected void ShowHtml(System.Collections.Generic.List<Stat.Model.StatItem> list)
        {
            LtrTeleList.Text = Stat.Html.ItemList.Get(list, statModel.WebID, "网络接入商", "tl", statModel.StartTime.ToShortDateString(), statModel.EndTime.ToShortDateString());
            Response.Flush();
        }
        /// <summary>
        /// 显示图表统计
        /// </summary>
        /// <param name="list"></param>
        protected void ShowReport(System.Collections.Generic.List<Stat.Model.StatItem> list)
        {
            // The long date forms of start and end are joined in parentheses to make the chart
            // subtitle, in the server culture's format.
            string Dates = "(" + statModel.StartTime.ToLongDateString() + "--" + statModel.EndTime.ToLongDateString() + ")";
            string XML_Text = Stat.Report.Rp_3_Pie3D.GetXML(list, "网络接入商", Dates, 0, "PV");
            // The chart is embedded under the id chartTele with width "99" and height "300".
            LtrRp_Tele.Text = Stat.BLL.StatCharts.RenderChart("../StatCharts/Pie3D.swf", "", XML_Text, "chartTele", "99", "300", false, false);
            Response.Flush();
        }
    }

}
