/*
 * Lists one website's content classification rules in a paged grid, with a delete action and an
 * edit link to WebsiteRole.aspx. The site id is read from wid when the page object is built. The
 * load handler stops with an error message if that id is 0 or the cached site is missing. Rows are
 * bound only on the first request, and deleting a rule clears that site's cache.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Stat.Cache;

namespace Stat.web.v
{
    public class WebsiteStructure : System.Web.UI.Page
    {
        protected string websiteName;
        protected GridView GvList;
        protected Literal LtrPageIndex;
        Stat.Model.WebsiteStructure stuctureModel = new Stat.Model.WebsiteStructure();
        Stat.Model.PageInfo pageModel = new Stat.Model.PageInfo();
        IRemoveCache removeCache = CacheFatory.CreateRemoveCache();
        /// <summary>
        /// Field initializers run at construction, so webid is fixed before Page_Load; GetList
        /// reads wid again for the model.
        /// </summary>
        protected int webid = Stat.Plugin.Common.Rq_Int("wid");
        protected void Page_Load(object sender, EventArgs e)
        { 
            if (webid == 0)
            {
                Response.Write("操作错误！请不要手动修改URL参数。"); Response.End();
            }
            Stat.Model.WebSites web = Stat.Cache.CacheFatory.CreateWebSite().Get(webid);
            if (web != null)
            {
                websiteName = web.WebName;
            }
            else {
                Response.Write("操作错误！请不要手动修改URL参数。"); Response.End();
            }
            this.Title =websiteName + "的内容分类规则列表";
            if (!IsPostBack)
            {
                GetList();
            }
        }
        private void GetList()
        {
            stuctureModel.Webid =Stat.Plugin.Common.Rq_Int("wid");
            // Page values below 1, such as 0 or -3, become 1.
            pageModel.PageIndex = Stat.Plugin.Common.Rq_Int("page");
            pageModel.PageIndex = pageModel.PageIndex < 1 ? 1 : pageModel.PageIndex;
            // pageModel is passed by ref, and its RecordCount, read after the call, sizes the
            // pager.
            GvList.DataSource = Stat.BLL.WebsiteStructure.GetList(ref pageModel, stuctureModel);
            GvList.DataKeyNames = new string[] { "id" };
            GvList.DataBind();
            string paramstr = "wid=" + stuctureModel.Webid;
            LtrPageIndex.Text = JPageIndex.GetIndex.Get(pageModel.RecordCount, pageModel.PageIndex, pageModel.PageSize, 0, 1, paramstr);
        }
        protected void GvList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Cell 3 shows "1" as a blue category label and anything else as content. Cell 4 shows
            // "1" as enabled and anything else as red disabled.
            if (e.Row.RowIndex >= 0)
            {
                if (e.Row.Cells[3].Text == "1")
                {
                    e.Row.Cells[3].Text = "<font color=#0000CC>栏目</font>";
                }
                else { e.Row.Cells[3].Text = "内容"; }

                if (e.Row.Cells[4].Text == "1")
                {
                    e.Row.Cells[4].Text = "启用";
                }
                else { e.Row.Cells[4].Text = "<font color=#FF0000>禁用</font>"; }
            }
        }
        protected void GvList_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            Stat.Model.WebsiteStructure model = new Stat.Model.WebsiteStructure();
            model.id = int.Parse(GvList.DataKeys[e.RowIndex][0].ToString());
            model.Data_Action = "Delete";
            // The BLL call returns 1 on success. On success the site cache is cleared and the
            // alert is given the current URL. On failure, HistoryGo(-1) follows the alert.
            if (Stat.BLL.WebsiteStructure.WebsiteStructureInsertUpdateDelete(model) == 1)
            {
                removeCache.RemoveWebsiteCache(webid);
                Stat.Plugin.Common.Alert("操作成功！", Request.Url.ToString());
            }
            else
            {
                Stat.Plugin.Common.Alert("操作失败");
                Stat.Plugin.Common.HistoryGo(-1);
            }       
        }
        protected void GvList_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // No in-grid editing happens. The row's id goes to WebsiteRole.aspx as ruleid, and the
            // response ends.
            string id = GvList.DataKeys[e.NewEditIndex][0].ToString();
            string url = "WebsiteRole.aspx?ruleid=" + id;
            Response.Redirect(url, true);
        }   
    }
}
