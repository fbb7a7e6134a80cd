/*
 * Report page of search-engine visit detail for one site, ten rows per page. Page_Load copies the
 * site id, gather server, page number, engine id, keyword and date range from the ReportPage base
 * into a search model. Show then queries the detail, renders the list and, only when rows come
 * back, a pager. Each literal is flushed as soon as it is set, so the list reaches the client
 * before the pager is built.
 */
using System;

using Stat.Model;

namespace Stat.web.v
{
    public class SEngineList : Stat.Html.ReportPage
    {
        protected System.Web.UI.WebControls.Literal LtrEngineList;
        protected System.Web.UI.WebControls.Literal LtrEnginePageIndex;

        Stat.Model.PageInfo pageModel = new Stat.Model.PageInfo(10);
        protected Stat.Model.SearchInfo searchModel = new Stat.Model.SearchInfo();

        protected void Page_Load(object sender, EventArgs e)
        {
            searchModel.WebID = Webid;

            Stat.Model.WebSites website = Website;
            // A site with WebId 0 or less counts as missing, so a message is written and the
            // response ended.
            if (website.WebId > 0)
            {
                this.Page.Title = "搜索详细分析 " + website.WebName;
                searchModel.GatherID = website.GatherServerID;

                pageModel.PageIndex = PageIndex;
                searchModel.EngineID = EngineId;
                searchModel.KeyWord = Keyword;

                searchModel.StartTime =StartTime;
                searchModel.EndTime = EndTime;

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
            System.Collections.Generic.List<Stat.Model.ViewClick> slist = Stat.BLL.ViewEngine.GetDetail(ref pageModel, searchModel);
            LtrEngineList.Text = Stat.Html.Engine.GetList(slist, pageModel.PageIndex, pageModel.PageSize, searchModel.WebID, searchModel.StartTime.ToShortDateString(), searchModel.EndTime.ToShortDateString());
            Response.Flush();

            if (slist != null && slist.Count > 0)
            {
                //列表分页样式
                string url = "wid=" + searchModel.WebID + "&st="
                    + searchModel.StartTime.ToShortDateString() + "&et="
                    + searchModel.EndTime.ToShortDateString() + "&e=" + searchModel.EngineID
                    + "&k=" + System.Web.HttpUtility.UrlEncode(searchModel.KeyWord);

                // The pager links carry the site, the dates, the engine and the URL-encoded
                // keyword so that every page repeats the same query; the dates use the server
                // culture's short date format.
                LtrEnginePageIndex.Text = JPageIndex.GetIndex.Get(pageModel.RecordCount, pageModel.PageIndex, pageModel.PageSize, url, 1, 0, 1, 5);
                Response.Flush();
            }
        }
    }

}
