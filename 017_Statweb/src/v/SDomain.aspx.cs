/*
 * Referrer-domain report for one site, built on ReportPage, which supplies the site, its id, the
 * page index and the date range. The load handler copies these into statModel and pageModel. Show
 * then fetches the domain rows once and passes the same list to the chart and to the paged HTML
 * list. An unknown site gets a message and the response ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Stat.web.v
{
    public class SDomain : Stat.Html.ReportPage
    {
        protected Literal LtrRp_Domain;
        protected Literal LtrDomainList;
        protected Literal LtrDomainPageIndex;
        protected Stat.Model.StatInfo statModel = new Stat.Model.StatInfo();
        private Stat.Model.PageInfo pageModel = new Stat.Model.PageInfo(100);
        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = Webid;
            var website = this.Website;
            if (website.WebId > 0)
            {
                this.Page.Title = "来路域名分析 " + website.WebName;
                statModel.GatherID = website.GatherServerID;
                pageModel.PageIndex = PageIndex;
                statModel.StartTime = base.StartTime;
                statModel.EndTime = base.EndTime;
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
            var dt = Stat.BLL.ViewDomain.Get(statModel);
            ShowReport(dt);
            ShowHtml(dt);
        }
        protected void ShowHtml(List<Stat.Model.StatItem> list)
        {
            // Domain.GetList receives the whole list plus the page index and size. A pager is
            // added only when the rows exceed one page, and its links carry wid, st and et so that
            // other pages keep the same site and dates.
            string str = Stat.Html.Domain.GetList(list, pageModel.PageIndex, pageModel.PageSize);
            LtrDomainList.Text = str;
            Response.Flush();
            if (list.Count > pageModel.PageSize)
            {
                string paramstr = "wid=" + statModel.WebID + "&st=" + statModel.strStartTime + "&et=" + statModel.strEndTime;
                LtrDomainPageIndex.Text = JPageIndex.GetIndex.Get(list.Count, pageModel.PageIndex, pageModel.PageSize, paramstr, 1, 0, 1, 6);
                Response.Flush();
            }
        }
        /// <summary>
        /// The chart depends on the row count: up to 10 rows give a 3D pie, 11 to 15 give a 2D
        /// column chart, and more than 15 give no chart, returning before the flush. For example,
        /// 12 domains take the column branch, while 20 leave LtrRp_Domain empty. A null list also
        /// draws nothing.
        /// </summary>
        protected void ShowReport(List<Stat.Model.StatItem> list)
        {
            if (list != null)
            {
                if (list.Count <= 10)
                {
                    List<Stat.Model.StatItem> datalis = list;
                    string caption = "来路域名";
                    string xml = Stat.Report.Rp_3_Pie3D.GetXML(datalis,
                        caption, "(" + statModel.StartTime.ToShortDateString() + "--" + statModel.EndTime.ToShortDateString() + ")", 1, "PV");

                    LtrRp_Domain.Text = Stat.BLL.StatCharts.RenderChart("../StatCharts/Pie3D.swf", "", xml, "chartDomain1", "99", "300", false, false);
                }
                else if (list.Count <= 15)
                {
                    string xml = Stat.Report.Rp_3_Column2D.GetXML_Domain(list,
                        pageModel.PageIndex, pageModel.PageSize, "来路域名", "来路域名", "PV", "PV", 0);
                    LtrRp_Domain.Text = Stat.BLL.StatCharts.RenderChart("../StatCharts/Column2D.swf", "", xml, "chartDomain2", "99", "300", false, false);
                }
                else
                { 
                    return;
                }
                Response.Flush();
            }
        }

    }
}
