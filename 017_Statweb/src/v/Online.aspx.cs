/*
 * Shows recent activity for the site chosen through ReportPage's Webid. The window is the last 20
 * minutes, optionally narrowed by the ip query value. A line chart is built from the per-period
 * online list, and the page totals come from that list's first element. A paged table of visitors
 * follows, with a pager that keeps the ip filter. If the site is not found, nothing is rendered
 * and no message is written. The response is flushed after each section so parts reach the browser
 * as they are ready.
 */
using System;
using System.Web;

namespace Stat.web.v
{
    /// <summary>
    ///  当前在线分析
    /// </summary>
    public class Online : Stat.Html.ReportPage
    {
        protected long totaliPV = 0;
        protected long totaliIP = 0;
        protected long totaliUV = 0;
        protected System.Web.UI.WebControls.Literal LtrRp_Online;
        protected System.Web.UI.WebControls.Literal LtrOnlineList;
        protected System.Web.UI.WebControls.Literal LtrOnLinePageIndex;
        protected Stat.Model.StatInfo statModel = new Stat.Model.StatInfo();
        Stat.Model.PageInfo pageModel = new Stat.Model.PageInfo(50);
        

        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = Webid;

            Stat.Model.WebSites website = Website;
            if (website.WebId > 0)
            {
                this.Page.Title = "当前在线 " + website.WebName;
                statModel.GatherID = website.GatherServerID;

                pageModel.PageIndex = PageIndex;
                statModel.IP = Stat.Plugin.Common.Rq("ip");

                // The window is relative to the server clock: now minus 20 minutes up to now.
                statModel.StartTime = System.DateTime.Now.AddMinutes(-20);
                statModel.EndTime = System.DateTime.Now;

                Show();
            }
        }

        protected void Show()
        {

            //在线情况
            System.Collections.Generic.List<Stat.Model.StatItem> onlinelist = Stat.BLL.ViewOnLine.Get(statModel);
            string XML_Text = Stat.Report.Rp_3_MSLine.GetXML_OnLine(onlinelist, "当前用户活动情况", "", 0);
            LtrRp_Online.Text = Stat.BLL.StatCharts.RenderChart("../StatCharts/MSLine.swf", "", XML_Text, "chartOnline", "99", "220", false, false);
            Response.Flush();

            // The totals shown on the page come from the first element only.
            totaliPV = onlinelist[0].PvCount;
            totaliIP = onlinelist[0].IpCount;
            totaliUV = onlinelist[0].UvCount;

            // pageModel is passed by ref to the paged query, and its page index and size then go
            // to the table HTML.
            System.Collections.Generic.IList<Stat.Model.Online> pagelist = Stat.Items.Area.Get(Stat.BLL.ViewOnLine.GetOnLineList(statModel,ref  pageModel));
            LtrOnlineList.Text = Stat.Html.OnLine.Get(pagelist, statModel.WebID, pageModel.PageIndex, pageModel.PageSize);
            Response.Flush();

            // The pager appears only when the current page has rows. The count passed to it is the
            // number of rows on this page.
            if (pagelist != null && pagelist.Count > 0)
            {
                // The ip filter is URL-encoded into pager links so it carries over to other pages.
                string url = "wid=" + statModel.WebID + "&ip=" + HttpUtility.UrlEncode(statModel.IP);
                LtrOnLinePageIndex.Text = JPageIndex.GetIndex.Get(pagelist.Count, pageModel.PageIndex, pageModel.PageSize, url, 1, 0, 1, 6);
                Response.Flush();
            }
        }
        
    }
}
