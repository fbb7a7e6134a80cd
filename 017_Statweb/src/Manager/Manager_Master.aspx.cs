/*
 * Admin page for users of group 1, with three panels: a searchable paged list, an add/edit form,
 * and a permission editor. On a first request Page_Load shows the add form when ac is "add" in any
 * case; otherwise it fills the search box from w and loads the list. Grid events delete a user,
 * load one into the form, or open the permission panel. Saving the form calls Users.Edit for an
 * existing id or Users.Add for a new one. Saving permissions calls Users.EditPower and then
 * seacurity.ReloadCurrentUser.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Stat.Plugin;
using Stat.BLL;
using Stat.Model;
using Stat.Security;

namespace Stat.web.Manager
{
    public partial class Master : System.Web.UI.Page
    {
        /// <summary>
        /// Search filter for GetUserList. gvUserList_RowCommand declares a local with the same name
        /// that hides this field inside that method.
        /// </summary>
        private Stat.Model.Users userModel = new Stat.Model.Users();
        private Stat.Model.PageInfo pageModel = new Stat.Model.PageInfo(10);
        /// <summary>
        /// Created once per page instance. It renders the permission list and reloads the current
        /// user after a permission change.
        /// </summary>
        Stat.Security.ISecurity seacurity = Stat.Security.DataFatory.CreateSecurity();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                string addmaster = Common.Rq("ac");
                // ToLower lets "Add" and "ADD" open the form as well.
                if (addmaster.ToLower() == "add")
                {
                    AddMaster();
                }
                else
                {
                    // The search term travels in the w query value, and FillToGvWebList puts it
                    // back into pager links so paging keeps the search.
                    txtW.Text = Common.Rq("w");
                    GetUserList();
                }
            }
        }

        private void AddMaster()
        {
            pnUserList.Visible = false;
            pnPower.Visible = false;
            pnUserAdd.Visible = true;
        }

        private void GetUserList()
        {
            // The same trimmed text goes into name, QQ and email on the filter; how Users.Get
            // combines them is decided there. The group is fixed to 1.
            userModel.UserName = userModel.UserQQ = userModel.UserEmail = txtW.Text.Trim();
            userModel.UserGroup = 1;
            // The page number is clamped so that 0 or a negative value becomes 1.
            pageModel.PageIndex = Common.Rq_Int("page");
            pageModel.PageIndex = pageModel.PageIndex < 1 ? 1 : pageModel.PageIndex;
            FillToGvWebList(Stat.BLL.Users.Get(userModel, ref pageModel));
        }

        protected void FillToGvWebList(IList<Stat.Model.Users> dt)
        {
            //绑定数据
            gvUserList.DataSource = dt;
            gvUserList.DataKeyNames = new string[] { "Userid" };
            gvUserList.DataBind();
            //替换类型名称；
            for (int i = 0; i < dt.Count; i++)
            {
                // "0" becomes 用户, "1" becomes a blue 管理, and any other text becomes 查看.
                if (gvUserList.Rows[i].Cells[2].Text.ToString() == "0")
                {
                    gvUserList.Rows[i].Cells[2].Text = "用户";
                }
                else if (gvUserList.Rows[i].Cells[2].Text.ToString() == "1")
                {
                    gvUserList.Rows[i].Cells[2].Text = "<font color=#0000FF>管理</font>";
                }
                else
                {
                    gvUserList.Rows[i].Cells[2].Text = "查看";
                }
                //替换启用关系
                if (gvUserList.Rows[i].Cells[4].Text.ToString() == "1")
                {
                    // Only "1" shows 启用; any other value, an empty one included, shows a red 禁用.
                    gvUserList.Rows[i].Cells[4].Text = "启用";
                }
                else
                {
                    gvUserList.Rows[i].Cells[4].Text = "<font color=#FF0000>禁用</font>";
                }
            }

            // UserName holds the search text set in GetUserList, so each pager link repeats w.
            string url = "w=" + userModel.UserName;
            // Assigned rather than appended, so the pager replaces any earlier text.
            ltrPageIndex.Text = JPageIndex.GetIndex.Get(pageModel.RecordCount, pageModel.PageIndex, pageModel.PageSize, url, 1, 0, 1, 6);
        }

        protected void gvUserList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Skips header and footer rows, whose RowIndex is -1.
            if (e.Row.RowIndex > -1)
            {
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#66FF66';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='';");
            }
        }

        protected void gvUserList_RowDeleting(object sender, GridViewDeleteEventArgs e)
        {
            // The "Userid" data key set in FillToGvWebList is passed to Users.Delete as a string.
            string uid = gvUserList.DataKeys[e.RowIndex][0].ToString();
            if (Stat.BLL.Users.Delete(uid))
                Common.Alert("操作成功！", "?");
            else
                Common.Alert("操作失败！");
        }

        protected void gvUserList_RowEditing(object sender, GridViewEditEventArgs e)
        {
            string uid = gvUserList.DataKeys[e.NewEditIndex][0].ToString();
            FillUserInfo(uid);
        }

        /// <summary>
        /// Switches to the form panel and loads the user by numeric id. Fields are filled only when
        /// a model with a non-empty UserName comes back.
        /// </summary>
        protected void FillUserInfo(string uid)
        {
            pnUserList.Visible = false;
            pnUserAdd.Visible = true;
            pnPower.Visible = false;

            Stat.Model.Users model = Stat.BLL.Users.GetUserInfo(int.Parse(uid.ToString()));
            if (model != null && model.UserName.Length > 0)
            {
                txtUserName.Text = model.UserName;
                // The name box is disabled, and btnSaveUser_Click reads the name only on the add
                // path, so editing never changes a user name.
                txtUserName.Enabled = false;
                hdfOldPWD.Value = model.UserPwd;
                // A positive value here sends the next save down the Users.Edit path.
                hdfUserId.Value = model.UserId.ToString();
                rBtnList.Items.FindByValue(model.UserState.ToString()).Selected = true;
                txtUEmail.Text = model.UserEmail.ToString();
                txtUQQ.Text = model.UserQQ.ToString();
                txtSysID.Text = model.SystemID.ToString();
            }
        }

        protected void btnSaveUser_Click(object sender, EventArgs e)
        {
            Stat.Model.Users model = new Stat.Model.Users();
            // The "0" prefix turns an empty hidden id into 0, which selects Users.Add.
            model.UserId = Convert.ToInt32("0" + hdfUserId.Value.ToString());
            model.UserPwd = txtUserPWD1.Text.ToString();
            model.UserState = Convert.ToInt32(rBtnList.SelectedValue);
            model.UserEmail = txtUEmail.Text;
            model.UserQQ = txtUQQ.Text;
            // The password text is sent as typed, and IsPwdMD5 is set to true for both the edit
            // and the add path.
            model.IsPwdMD5 = true;
            // An empty system id box becomes 0 through the same "0" prefix.
            model.SystemID = Convert.ToInt32("0" + txtSysID.Text.Trim());
            if (model.UserId > 0)
            {
                if (Stat.BLL.Users.Edit( model))
                    Common.Alert("修改成功！", "?");
                else
                    Common.Alert("操作失败！");
            }
            else
            {
                // The user name and group 1 are set only when adding.
                model.UserName = txtUserName.Text.Trim();
                model.UserGroup = 1;
                if (Stat.BLL.Users.Add(model))
                    Common.Alert("添加成功！", "?");
                else
                    Common.Alert("操作失败！");
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            GetUserList();
        }

        protected void gvUserList_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            // Only the "editPower" command is handled; other row commands do nothing here.
            if (e.CommandName == "editPower")
            {
                pnPower.Visible = true;
                pnUserAdd.Visible = false;
                pnUserList.Visible = false;
                // The command argument is parsed as the user id and kept in hdfEditMasterId for
                // btnEditSave_Click.
                int uid = int.Parse(e.CommandArgument.ToString());
                hdfEditMasterId.Value = uid.ToString();
                Stat.Model.Users userModel = Stat.BLL.Users.GetUserInfo(uid);
                // A null permission string becomes empty before the permission list is built from
                // it.
                string selectPower = userModel.UserPower == null ? "":userModel.UserPower;
                ltrMasterName.Text = HttpUtility.HtmlEncode(userModel.UserName);
                ltrPowerList.Text = seacurity.GetMasterPowerList(selectPower);
            }
        }

        protected void btnEditSave_Click(object sender, EventArgs e)
        {
            // admin_power is not a server control, so it is read straight from the posted form.
            // When the field is absent, an empty permission string is saved.
            string adminpower = Request.Form["admin_power"] != null ? Request.Form["admin_power"].ToString() : "";
            Stat.Model.Users model = new Stat.Model.Users();
            // int.Parse expects the id that gvUserList_RowCommand stored in the hidden field.
            model.UserId = int.Parse(hdfEditMasterId.Value);
            model.UserPower = adminpower;
            if (model.UserId > 0)
            {
                if (Stat.BLL.Users.EditPower(model))
                {                   
                    // The current user is reloaded only after EditPower succeeds.
                    seacurity.ReloadCurrentUser();
                    Common.Alert("操作成功！", "?");
                }
                else
                {
                    Common.Alert("操作失败！", "?");   
                }
            }
        }
    }
}
