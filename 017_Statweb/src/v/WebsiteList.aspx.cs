/*
 * Lists the websites the current user may manage, ten to a page, and handles the row actions.
 * GetWebList restricts the search to the user's own sites through the security layer, and it
 * copies at most one page of results into the grid. Grid events delete a site, clear its
 * statistics, or redirect to the edit, code or structure pages, using the site id from the row's
 * data key or command argument. Delete and clear are each tried a second time when the first call
 * returns false.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Security;
using Stat.Plugin;
using Stat.BLL;
using Stat.Model;

namespace Stat.web.v
{
    public partial class WebsiteList : System.Web.UI.Page
    {
        private PageInfo pageModel = new PageInfo(10);
        private SearchInfo searchModel = new SearchInfo();
        private Stat.Security.ISecurity security = DataFatory.CreateSecurity();
        protected void Page_Load(object sender, EventArgs e)
        {
            this.Title = "站点列表";
            GetWebList();
        }
        private void GetWebList()
        {
            pageModel.PageIndex = Common.Rq_Int("page");
            // Page numbers below 1 become 1.
            pageModel.PageIndex = pageModel.PageIndex < 1 ? 1 : pageModel.PageIndex;
            // The user's site list limits which websites GetList returns.
            searchModel.UserPower = security.GetUserWebsiteList();
            // pageModel is passed by ref; the pager below reads its RecordCount afterwards.
            IList<Stat.Model.WebSites> list = WebsitePageIndex.GetList(ref pageModel, searchModel);
            IList<Stat.Model.WebSites> LtrList = new List<Stat.Model.WebSites>();
            if (list != null && list.Count > 0)
            {
                // Copies at most PageSize items; with a size of 10, a 25-item list binds only its
                // first 10.
                for (int i = 0; i < pageModel.PageSize; i++)
                {
                    if (i >= list.Count) break;
                    LtrList.Add(list[i]);
                }
            }
            GvList.DataSource = LtrList;
            // WebId is the data key, read by GvList_RowDeleting and GvList_RowEditing.
            GvList.DataKeyNames = new string[] { "WebId" };
            GvList.DataBind();
            LtrPageIndex.Text = JPageIndex.GetIndex.Get(pageModel.RecordCount, pageModel.PageIndex, pageModel.PageSize, 0, 1, "");
        }
        protected void GvList_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            string key = GvList.DataKeys[e.RowIndex][0].ToString();

            // If Delete returns false, it is called once more; the failure message appears only
            // when both calls return false.
            if (Stat.BLL.WebSites.Delete(Convert.ToInt32(key)))
            {
                Common.Alert("成功删除！", "?");
            }
            else if (Stat.BLL.WebSites.Delete(Convert.ToInt32(key)))
            {
                Common.Alert("成功删除！", "?");
            }
            else
            {
                Common.Alert("操作失败！请重复一次。");
            }
        }
        protected void GvList_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Opens the edit page for the row's site; passing true ends the current response.
            string url = "Website.aspx?wid=" + GvList.DataKeys[e.NewEditIndex][0].ToString();
            Response.Redirect(url, true);
        }
        protected void GvList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // For these commands, CommandArgument holds the site id.
            if (e.CommandName == "GetCode")
            {
                string url = "statCode.aspx?wid=" + e.CommandArgument.ToString();
                Response.Redirect(url, true);
            }
            else if (e.CommandName == "ClearAll")
            {
                // As with deleting, a false result leads to one more ClearAll call before failure
                // is reported.
                if (Stat.BLL.WebSites.ClearAll(int.Parse(e.CommandArgument.ToString())))
                {
                    Common.Alert("成功清零！", "?");
                }
                else if (Stat.BLL.WebSites.ClearAll(int.Parse(e.CommandArgument.ToString())))
                {
                    Common.Alert("成功清零！", "?");
                }
                else
                {
                    Common.Alert("操作失败！请重复一次。");
                }
            }
            else if (e.CommandName == "SetContent")
            {
                string url = "WebsiteStructure.aspx?wid=" + e.CommandArgument.ToString();
                Response.Redirect(url, true);
            }
        }
        protected void GvList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Skips header and footer rows, whose RowIndex is -1.
            if (e.Row.RowIndex >= 0)
            {
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#EEF3F9';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='';");
            }

        }
    }
}
