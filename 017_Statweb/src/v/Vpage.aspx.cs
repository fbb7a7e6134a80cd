/*
 * Visited-pages report for one site, with optional filters. Page_Load copies the site, the page
 * index, a one-day window and every Parm filter from the base ReportPage into a SearchInfo. Show
 * then fetches one page of click records, and ShowHtml renders the list and a pager. The search
 * model and the page model are shared fields that must be filled before Show runs.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Cache;
using Stat.Model;
using Stat.Html;
using Stat.BLL;
using JPageIndex;
using Stat.Security;
using Stat.Plugin;

namespace Stat.web.v
{
    public partial class Vpage : Stat.Html.ReportPage
    {
        #region 私有参数
        string strUrlParmar = "";
        protected SearchInfo searchModel = new Stat.Model.SearchInfo();
        /// <summary>
        /// Constructed with 20; ShowHtml later reads its RecordCount for the pager.
        /// </summary>
        PageInfo pageModel = new PageInfo(20);
        #endregion

        protected void Page_Load(object sender, EventArgs e)
        {
            searchModel.WebID = this.Webid;
            Stat.Model.WebSites site = Website;
            // When the site is not found, nothing is set and Show is not called, so both literals
            // stay empty.
            if (site != null)
            {
                this.Page.Title = "受访页面分析 " + site.WebName;
                searchModel.GatherID = site.GatherServerID;
                pageModel.PageIndex = PageIndex;
                searchModel.StartTime = StartTime;
                // The window always spans one day from the start date.
                searchModel.EndTime = searchModel.StartTime.AddDays(1);
                ////获取搜索参数
                searchModel.IP = ParmIp;
                searchModel.BrowserID = ParmBrowserID;
                searchModel.OperatingSystemId = ParmOperatingSystemId;
                searchModel.ResolutionId = ParmResolutionId;
                searchModel.LanguageId = ParmLanguageId;
                searchModel.ColorDepthId = ParmColorDepthId;
                searchModel.View_Alone = ParmVisitNumber;
                searchModel.NetClrVersionId = ParmNetClrVersionId;
                searchModel.CoId = ParmCoId;
                searchModel.CtId = ParmCtId;
                searchModel.IsAlexa = ParmIsAlexa;
                searchModel.IsJava = ParmIsJava;
                Show();
            }
        }

        protected void Show()
        {
            strUrlParmar = Common.GetVpageParmar(searchModel);
            // pageModel is passed by ref, so the model that GetList leaves behind is the one
            // ShowHtml uses for RecordCount and paging.
            ShowHtml(ViewOnClickPageIndex.GetList(ref pageModel, searchModel));

        }
        protected void ShowHtml(List<Model.ViewClick> list)
        {
            //5.获取显示模型
            LtrVpagetList.Text = Html.Vpage.Get(list, pageModel, searchModel.WebID, searchModel.IP, searchModel.StartTime, searchModel.EndTime);
            // A null or empty result still sets the list literal but skips the pager.
            if (list != null && list.Count > 0)
            {
                // The pager URL repeats the site, dates and IP, then appends the other filters
                // from GetVpageParmar so that paging keeps the same search.
                string strUrl = "wid=" + searchModel.WebID + "&st=" + searchModel.StartTime + "&et=" + searchModel.EndTime.ToShortDateString() + "&ip=" + searchModel.IP;
                strUrl += Common.GetVpageParmar(searchModel);
                LtrVpagePageIndex.Text = GetIndex.Get(pageModel.RecordCount, pageModel.PageIndex, pageModel.PageSize, 0, 1, strUrl);
                Response.Flush();
            }
        }
    }
}
