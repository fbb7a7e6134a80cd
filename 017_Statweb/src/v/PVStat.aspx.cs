/*
 * Page-view report for one site and one day. Page_Load takes the site, the page index and the
 * start date from ReportPage; if the site is missing, it writes a message and ends the response.
 * Show then gets the per-page statistics from ViewPage and renders them as HTML. A pager is added
 * only when there is more than one page.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Stat.Report;
using Stat.Plugin;
using Stat.Model;
using Stat.BLL;
using System.Collections.Generic;
using Stat.Html;

namespace Stat.web.v
{
    public partial class PVStat : ReportPage
    {
        #region 变量定义
        protected StatInfo statModel = new StatInfo();
        PageInfo pageModel = new PageInfo(100);
        #endregion

        #region 页面加载
        protected void Page_Load(object sender, System.EventArgs e)
        {
            statModel.WebID = Webid;
            Stat.Model.WebSites webmodel = base.Website;
            if (webmodel != null)
            {
                this.Page.Title = "访问页面分析 " + webmodel.WebName;
                statModel.GatherID = webmodel.GatherServerID;

                pageModel.PageIndex = base.PageIndex;
                statModel.StartTime = base.StartTime;
                // The window is always one day from StartTime, e.g. the 3rd to the 4th; the base
                // EndTime is not used.
                statModel.EndTime = statModel.StartTime.AddDays(1);
                Show();
            }
            else
            {
                Response.Write("该站点不存在！");
                Response.End();
            }
        }
        #endregion

        #region 页面数据显示
        protected void Show()
        {            
            List<StatItem> list = ViewPage.Get(statModel) ;

            ShowHtml(list);
        }
        #endregion

        #region 列表
        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="list"></param>
        protected void ShowHtml(List<StatItem> list)
        {
            // The whole list is passed along with the page index and size, so the HTML helper
            // picks the rows for the current page.
            LtrPVStatList.Text = Stat.Html.PVStat.GetList_PV(list, pageModel.PageIndex, pageModel.PageSize);
            Response.Flush();
            // With a page size of 100, a list of 250 items gets a pager, while a list of 80 gets
            // none.
            if (list.Count > pageModel.PageSize)
            {
                // Carries the site and dates, so each pager link reopens the same day's report.
                string _Url = "wid=" + statModel.WebID + "&st=" + statModel.StartTime.ToShortDateString() + "&et=" + statModel.EndTime.ToShortDateString();
                LtrPVStatPageIndex.Text = JPageIndex.GetIndex.Get(list.Count, pageModel.PageIndex, pageModel.PageSize, _Url, 1, 0, 1, 5);
                Response.Flush();
            }
        }
        #endregion

    }
}
