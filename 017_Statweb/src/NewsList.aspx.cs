/*
 * Lists news fifteen items per page. The page number comes from the "page" query value and is
 * clamped to at least 1. A cached news query then fills the page info, and the results and a page
 * index bar are rendered into two literals.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using System.Data.SqlClient;
using System.Web.Configuration;
using System.Web.Management;

namespace Stat.web
{
    /// <summary>
    ///  新闻列表
    /// </summary>
    public class NewsList1 : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.Literal ltrList;
        protected System.Web.UI.WebControls.Literal ltrIndex;

        Stat.Model.News newsModel = new Stat.Model.News();
        Stat.Model.PageInfo pageModel = new Stat.Model.PageInfo(15);
        Stat.Cache.INews news = Stat.Cache.CacheFatory.CreateNews();

        protected void Page_Load(object sender, EventArgs e)
        {
            pageModel.PageIndex = Stat.Plugin.Common.Rq_Int("page");
            // A value of 0 or less is treated as page 1; for example page=-3 shows the first page.
            pageModel.PageIndex = pageModel.PageIndex < 1 ? 1 : pageModel.PageIndex;
            pageModel.SortType = 1;
            GetList();
        }

        private void GetList()
        {
            // pageModel is passed by ref so the query can set RecordCount, which the index bar on
            // the next line depends on.
            ltrList.Text = Stat.Html.News.Get(news.Get(newsModel, ref pageModel));
            ltrIndex.Text = JPageIndex.GetIndex.Get(pageModel.RecordCount, pageModel.PageIndex, pageModel.PageSize, "", 1, 0, 1, 7);
        }
    }
}
