/*
 * Admin page that lists websites and lets an operator search, delete or edit a site, or add a user
 * bound to a site. Every request binds the grid through FillToGvWebList. Grid commands then switch
 * between three panels: the list, the add-user form and the edit-site form. The row's WebId goes
 * into a hidden field for the later save. Saving a user is validated by a server-side
 * duplicate-name check, and saving a site clears that site's cache after a successful edit.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Stat.Model;
using Stat.BLL;
using Stat.Security;
using Stat.Cache;
using Stat.Plugin;

namespace Stat.web.Manerger
{
    public partial class MWebList : System.Web.UI.Page
    {
        #region 变量对象


        /// <summary>
        /// Used by gvWebList_RowEditing to render the site's permission list from its OpenItem
        /// value.
        /// </summary>
        private ISecurity security = DataFatory.CreateSecurity();
        private PageInfo pageInfo = new PageInfo();
        private SearchInfo searchInfo = new SearchInfo();
        /// <summary>
        /// config supplies the password-hashing flag for new users, and removeCache drops a site's
        /// cached data after an edit.
        /// </summary>
        IConfig config = CacheFatory.CreateConfig();
        IRemoveCache removeCache = CacheFatory.CreateRemoveCache();
        #endregion

        #region Page_Load
        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on postbacks too, so the grid is bound, with its DataKeys, before the row
            // events read them.
            GetWebList();
        }
        #endregion

        #region 获取WebList
        /// <summary>
        /// 获取WebList
        /// </summary> 
        private void GetWebList()
        {
            FillToGvWebList();            
        }


        #endregion

        #region 绑定网站列表


        /// <summary>
        /// 绑定网站列表
        /// </summary>
        protected void FillToGvWebList()
        {
            // A "page" value below 1, or none at all, becomes page 1; the size is fixed at 15
            // rows.
            pageInfo.PageIndex = Common.Rq_Int("page") < 1 ? 1 : Common.Rq_Int("page");
            pageInfo.PageSize = 15;
            searchInfo.KeyWord = this.txtW.Text.Trim();

            gvWebList.DataSource = WebsitePageIndex.GetInSearch(ref pageInfo, searchInfo);
            // WebId is the data key, so RowDeleting and RowEditing read the site id as
            // DataKeys[row][0].
            gvWebList.DataKeyNames = new string[] { "WebId" };
            gvWebList.DataBind();
            // The extra query string is empty, so the pager links carry only the page number.
            PageIndex.Text = JPageIndex.GetIndex.Get(pageInfo.RecordCount, pageInfo.PageIndex, pageInfo.PageSize, 0, 1, "");
        }
        #endregion      

        #region 行效果
        /// <summary>
        /// 行样式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvWebList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows have RowIndex -1, so only data rows get the hover colours and
            // the delete prompt. The cast assumes column 7 holds the delete LinkButton; returning
            // false from confirm stops the postback.
            if (e.Row.RowIndex >= 0)
            {
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#66FF66';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='';");
                ((LinkButton)e.Row.Cells[7].Controls[0]).Attributes.Add("onclick", "return confirm('确认要删除吗？');");
            }
        }
        #endregion


        #region 添加一个网站用户
        protected void AddUser(object sender, GridViewCommandEventArgs e)
        {
            // Other commands, such as Edit or Delete, pass through here without changing the
            // panels.
            if (e.CommandName.ToString() == "AddUser")
            {
                pnWebList.Visible = false;
                pnAddUser.Visible = true;
                // Keeps the site id across the postback, so btnSaveUser_Click can build the new
                // user's power string from it.
                hdfWebid.Value = e.CommandArgument.ToString();
            }
        }
        #endregion


        #region 验证用户名是重复
        /// <summary>
        /// 验证用户名是重复
        /// </summary>
        /// <param name="source"></param>
        /// <param name="args"></param>
        protected void CustomValidator1_ServerValidate(object source, ServerValidateEventArgs args)
        {
            // The name is cleaned with SafeRequest and trimmed in the same way as in
            // btnSaveUser_Click, so the check and the insert see the same string. A count above 0
            // means the name is taken.
            if (Convert.ToInt32(Stat.BLL.Users.CheckUserName(Common.SafeRequest(txtUserName.Text.ToString()).Trim().ToString())) > 0)
            {
                args.IsValid = false;
            }
            else
            {
                args.IsValid = true;
            }
        }
        #endregion

        #region 保存新增网站用户
        /// <summary>
        /// 保存新增网站用户
        /// </summary>
        protected void btnSaveUser_Click(object sender, EventArgs e)
        {
            // This includes CustomValidator1, so a duplicate name stops the insert.
            if (this.Page.IsValid)
            {
                Stat.Model.Users usersModule = new Stat.Model.Users();
                usersModule.UserName = Common.SafeRequest(txtUserName.Text.ToString()).Trim().ToString();
                usersModule.UserPwd = txtUserPWD1.Text.ToString();
                // The power string is a comma followed by the site id; for example, site 12 gives
                // ",12".
                usersModule.UserPower = "," + hdfWebid.Value.ToString();
                usersModule.UserEmail = "";
                usersModule.UserQQ = "";
                usersModule.UserState = 1;
                // Tells Users.Add whether the site stores passwords as MD5, based on the cached
                // configuration.
                usersModule.IsPwdMD5 = config.IsUserPwdMd5();
                if (Stat.BLL.Users.Add(usersModule))
                {
                    Common.Alert("操作成功！", "?");

                }
                else
                {
                    Common.Alert("操作失败！");
                }
            }
        }
        #endregion

        #region 删除网站API
        /// <summary>
        /// 删除网站API
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvWebList_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // Reads WebId from the data key of the clicked row.
            int webid = Convert.ToInt32(gvWebList.DataKeys[e.RowIndex][0].ToString());
            if (Stat.BLL.WebSites.Delete(webid))
            {
                Common.Alert("操作成功！", "?");
            }
            else
            {
                Common.Alert("操作失败！");
            }
        }
        #endregion


        #region 编辑网站API
        /// <summary>
        /// 编辑网站API
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btnEditSave_Click(object sender, EventArgs e)
        {
            Stat.Model.WebSites webModule = new Stat.Model.WebSites();
            webModule.WebName = Common.SafeRequest(txtWebName.Text.ToString());
            webModule.WebUrl = txtWebUrl.Text.ToString();
            // This hidden field is filled in gvWebList_RowEditing, the step that opens this form.
            webModule.WebId = Convert.ToInt32(hdfEditWebid.Value.ToString());
            // These two values come from the request through Common.Rq, not from server controls.
            webModule.OpenItem = Common.Rq("website_power");
            webModule.ShowStype = Common.Rq("ShowStype");
            if (Stat.BLL.WebSites.Edit(webModule))
            {
                // The cache is cleared only after Edit succeeds, so a failed edit leaves the
                // cached site as it was.
                removeCache.RemoveWebsiteCache(webModule.WebId);
                Common.Alert("修改成功！", "?");
            }
            else
            {
                Common.Alert("操作失败！");
            }

        }
        #endregion

        #region 网站API，编辑交接
        /// <summary>
        /// 网站API，编辑交接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void gvWebList_RowEditing(object sender, GridViewEditEventArgs e)
        {
            // Hides the list and the add-user form and shows only the edit form.
            pnWebList.Visible = false;
            pnAddUser.Visible = false;
            pnEditWeb.Visible = true;
            string webid = gvWebList.DataKeys[e.NewEditIndex][0].ToString();
            Stat.Model.WebSites webModel = Stat.BLL.WebSites.GetWebSiteInfo(int.Parse(webid));
            // If no site is found, the edit panel still shows, but its fields stay empty.
            if (webModel != null)
            {
                txtWebName.Text = webModel.WebName;
                txtWebUrl.Text = webModel.WebUrl;
                hdfEditWebid.Value = webModel.WebId.ToString();
                // Renders the permission choices from the site's current OpenItem value.
                ltrPowerList.Text = security.GetWebsitePowerList(webModel.OpenItem);
            }
        }
        #endregion

        protected void gvWebList_RowDataBound1(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowIndex >= 0)
            {
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#66FF66';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='';");
                ((LinkButton)e.Row.Cells[7].Controls[0]).Attributes.Add("onclick", "return confirm('确认要删除吗？');");
            }
        }
        protected void BtnSearch_Click(object sender, EventArgs e)
        {
            // Binds the grid a second time in this request. Page_Load already bound it using the
            // same txtW value.
            FillToGvWebList();
        }
    }
}
