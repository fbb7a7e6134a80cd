/*
 * Public notice list. It reads the page number from the query, raises it to at least 1 and sets
 * SortType 1. It then asks the cached notify source for one page matching an empty filter model.
 * Stat.Html.Notify turns the records into markup, and the pager uses the RecordCount that the
 * query filled through the ref PageInfo.
 */
using System;
using Stat.BLL;
using Stat.Plugin;
using Stat.Model;
using JPageIndex;
using Stat.Html;
using Stat.Cache;
namespace Stat.web
{
    public partial class NoticeList : System.Web.UI.Page
    {
        private INotify notify = CacheFatory.CreateNotify();
        private Stat.Model.Notify notieModel = new Stat.Model.Notify();       
        /// <summary>
        /// Fifteen notices per page.
        /// </summary>
        private PageInfo pageModel = new PageInfo(15);
        protected System.Web.UI.WebControls.Literal ltrList;
        protected System.Web.UI.WebControls.Literal ltrIndex;
        protected void Page_Load(object sender, EventArgs e)
        {
            pageModel.PageIndex = Common.Rq_Int("page");
            pageModel.PageIndex = pageModel.PageIndex < 1 ? 1 : pageModel.PageIndex;
            pageModel.SortType = 1;
            GetList();
        }
        /// <summary>
        /// 填充消息列表
        /// </summary>
        private void GetList()
        {
            ltrList.Text = Stat.Html.Notify.Get(notify.Get(notieModel, ref pageModel));
            ltrIndex.Text = GetIndex.Get(pageModel.RecordCount, pageModel.PageIndex, pageModel.PageSize, "", 1, 0, 1, 7);
        }
    }
}
