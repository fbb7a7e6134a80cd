/*
 * Shows the search keyword report for one site and engine. Page_Load copies the site, page, dates,
 * engine id and keyword supplied by the ReportPage base class into StatInfo, then calls Show. Show
 * fetches the keyword items, renders the current page of them, and adds a page index when there
 * are enough items.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Html;
using Stat.Model;
using Stat.BLL;
using Stat.Plugin;

namespace Stat.web.v
{
    public partial class SKeyword : ReportPage
    {
        protected StatInfo statModel = new StatInfo();
        /// <summary>
        /// Fifty keywords per page. This size is used both for the rendered slice and for the page
        /// index.
        /// </summary>
        private PageInfo pageModel = new PageInfo(50);

        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = Webid;
            this.Page.Title = "关键字分析 " + Website.WebName;
            statModel.GatherID = Website.GatherServerID;
            pageModel.PageIndex = PageIndex;
            statModel.StartTime = StartTime;
            statModel.EndTime = EndTime;
            statModel.EngineId = EngineId;
            statModel.EngineKeyWord = Keyword;
            statModel.EndTime = EndTime;
            statModel.StartTime = StartTime;
            this.Show();
        }

        protected void Show()
        {
            // The whole item list is fetched and Html.Engine.GetKey picks out the page to show, so
            // listItem.Count is the total behind the pager.
            IList<StatItem> listItem = ViewEngine.GetKeyword(statModel);
            LtrKeyList.Text = Html.Engine.GetKey(listItem, pageModel.PageIndex, pageModel.PageSize, statModel.WebID, statModel.EngineId, statModel.StartTime.ToShortDateString(), statModel.EndTime.ToShortDateString());
            Response.Flush();

            // The pager is built whenever there are at least two items. Its query string repeats
            // the site, dates, engine and URL-encoded keyword, so page links keep the same filter.
            if (null != listItem && (listItem.Count > 1))
            {
                string url = "wid=" + statModel.WebID + "&st=" + statModel.StartTime.ToShortDateString() + "&et=" + statModel.EndTime.ToShortDateString() + "&e=" + statModel.EngineId + "&k=" + Server.UrlEncode(statModel.EngineKeyWord);
                LtrKeywordPageIndex.Text = JPageIndex.GetIndex.Get(listItem.Count, pageModel.PageIndex, pageModel.PageSize, url, 1, 0, 1, 7);
                Response.Flush();
            }
        }
    }
}
