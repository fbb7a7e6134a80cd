/*
 * Report page listing referring pages for one site and date range, 100 entries per page, with no
 * chart. Page_Load fills statModel and takes the page index from ReportPage. It ends the response
 * with a message if Website is null. Show passes the whole list from ViewUrlFrom.Get to ShowHtml,
 * which renders the current page and, when needed, a pager.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using Stat.Html;
using Stat.Model;
using Stat.BLL;

// 来路页面
namespace Stat.web.v
{
    public partial class SRPage : ReportPage
    {
        /// <summary>
        /// PageIndex is set from the ReportPage value in Page_Load; the size stays at 100.
        /// </summary>
        private PageInfo pageModel = new PageInfo(100);
        protected StatInfo statModel = new StatInfo();
        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = Webid;
            Stat.Model.WebSites web = Website;
            if (web == null) { Response.Write("该站点不存在！"); Response.End(); }
            this.Page.Title = "来路页面分析 " + web.WebName;
            statModel.GatherID = web.GatherServerID;
            pageModel.PageIndex = PageIndex;
            statModel.StartTime = StartTime;
            statModel.EndTime = EndTime;
            Show();
        }

        protected void Show()
        {
            ShowHtml(ViewUrlFrom.Get(statModel));
        }
        /// <summary>
        /// 绑定页面列表
        /// </summary>
        /// <param name="list">要绑定的列表，通过ViewUrlFrom.Get获得</param>
        protected void ShowHtml(List<StatItem> list)
        {
            // RPage.GetList receives the full list plus the page index and size, so it picks the
            // page out of the full list in memory.
            string listHtml = RPage.GetList(list, pageModel.PageIndex, pageModel.PageSize);
            LtrRPageList.Text = listHtml;
            Response.Flush();
            // The pager appears only when there are more than 100 items; 100 or fewer items show
            // no pager.
            if (list.Count > pageModel.PageSize)
            {
                // The pager query carries wid, st and et, so page links keep the same site and
                // date range.
                string url = "wid=" + statModel.WebID + "&st=" + statModel.strStartTime + "&et=" + statModel.strEndTime;
                LtrRpagePageIndex.Text = JPageIndex.GetIndex.Get(list.Count, pageModel.PageIndex, pageModel.PageSize, url, 1, 0, 1, 6);
                Response.Flush();
            }
        }
    }      
}
