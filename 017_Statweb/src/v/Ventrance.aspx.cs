/*
 * Shows the entrance report for one site from values supplied by the ReportPage base class.
 * Page_Load fills StatInfo and the page index, then ShowHtml gets all entrance items, renders the
 * current page slice, and adds a pager when the items do not fit on one page. A missing site ends
 * the response with a message.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Html;
using Stat.BLL;
using Stat.Cache;
using Stat.Security;
using Stat.Model;
using Stat.Plugin;

namespace Stat.web.v
{
    public partial class Ventrance : ReportPage
    {
        /// <summary>
        /// Fifty rows per page for both the list slice and the pager.
        /// </summary>
        private PageInfo pageModel = new PageInfo(50);
        protected StatInfo statModel = new StatInfo();
        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = Webid;
            Model.WebSites web = Website;
            if (null != web)
            {
                this.Page.Title = "网站入口分析 " + web.WebName;
                statModel.GatherID = web.GatherServerID;
                pageModel.PageIndex = PageIndex;
                statModel.StartTime = StartTime;
                statModel.EndTime = EndTime;
                ShowHtml();
            }
            else
            {
                Response.Write("该站点不存在！");
                Response.End();
            }
        }

        protected void ShowHtml()
        {
            // The full list is fetched and Venter.GetList cuts out the current page, so list.Count
            // is the total.
            List<StatItem> list = ViewEnter.Get(statModel);
            string str = Venter.GetList(list, pageModel.PageIndex, pageModel.PageSize);
            LtrVenterList.Text = str;
            Response.Flush();

            // The pager appears only when the total exceeds one page. 120 items give a pager;
            // exactly 50 do not. Its links carry wid and the short dates.
            if (list.Count > pageModel.PageSize)
            {
                string url = "wid=" + statModel.WebID + "&st=" + statModel.StartTime.ToShortDateString() + "&et=" + statModel.EndTime.ToShortDateString();
                LtrVenterPageIndex.Text = JPageIndex.GetIndex.Get(list.Count, pageModel.PageIndex, pageModel.PageSize, url, 1, 0, 1, 6);
                Response.Flush();
            }
        }
    }
}
