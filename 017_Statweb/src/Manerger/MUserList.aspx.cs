/*
 * Lists, searches and edits users. The first load takes the search text from query "w" and binds
 * one page of users. After binding, columns 2 and 4 are rewritten by position into role and state
 * labels. Row edit loads a user into the edit panel, and save writes the form back through
 * Users.Edit. Postbacks do not rebind on load, so the grid is rebound only by search or edit
 * paths.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Security;
using Stat.Cache;
using Stat.Plugin;
using Stat.Model;
using Stat.BLL;
using System.Collections.Generic;

namespace Stat.web.Manerger {
    public class MUserList : System.Web.UI.Page {
        protected System.Web.UI.WebControls.Panel pnUserList;
        protected GridView gvUserList;
        protected TextBox txtW;
        protected Button btnSearch;
        protected Literal ltrPageIndex;
        protected System.Web.UI.WebControls.Panel pnUserAdd;
        protected TextBox txtUserName;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected HiddenField hdfUserId;
        protected TextBox txtUserPWD1;
        protected TextBox txtUserPWD2;
        protected TextBox txtUEmail;
        protected TextBox txtUQQ;
        protected RadioButtonList rBtnList;
        protected Button btnSaveUser;
        protected HiddenField hdfOldPWD;

        private IConfig config = CacheFatory.CreateConfig();
        private Stat.Model.Users userModel = new Stat.Model.Users();
        private PageInfo pageModel = new PageInfo(10);


        protected void Page_Load(object sender, EventArgs e) {
            if (!IsPostBack) {
                txtW.Text = Stat.Plugin.Common.Rq("w");
                this.GetUserList();
            }
        }
        private void GetUserList() {
            // One search term is applied to name, QQ and email alike.
            userModel.UserName = userModel.UserQQ = userModel.UserEmail = txtW.Text.Trim();
            pageModel.PageIndex = Stat.Plugin.Common.Rq_Int("page");
            // A missing or zero page number becomes page 1.
            pageModel.PageIndex = pageModel.PageIndex < 1 ? 1 : pageModel.PageIndex;
            FillToGvWebList(Stat.BLL.Users.Get(userModel, ref pageModel));
        }
        /// <summary>
        /// The label rewriting depends on cell positions, so reordering grid columns changes which
        /// values are translated. It walks dt.Count rows, which assumes one grid row per item.
        /// </summary>
        protected void FillToGvWebList(IList<Stat.Model.Users> dt) {

            gvUserList.DataSource = dt;
            this.gvUserList.DataKeyNames = new string[] { "Userid" };
            gvUserList.DataBind();
            for (int i = 0; i < dt.Count; i++) {
                // Column 2 maps "0" to user and "1" to a blue admin label; anything else becomes
                // view.
                if (gvUserList.Rows[i].Cells[2].Text.ToString() == "0") gvUserList.Rows[i].Cells[2].Text = "用户";
                else if (gvUserList.Rows[i].Cells[2].Text.ToString() == "1")
                    gvUserList.Rows[i].Cells[2].Text = "<font color=#0000FF>管理</font>";
                else gvUserList.Rows[i].Cells[2].Text = "查看";
                // Column 4 maps "1" to enabled; every other value becomes a red disabled label.
                if (gvUserList.Rows[i].Cells[4].Text.ToString() == "1") gvUserList.Rows[i].Cells[4].Text = "启用";
                else gvUserList.Rows[i].Cells[4].Text = "<font color=#FF0000>禁用</font>";
            }
            // The search term is carried into pager links so other pages keep the filter.
            string param = "w=" + userModel.UserName;
            ltrPageIndex.Text = JPageIndex.GetIndex.Get(pageModel.RecordCount, pageModel.PageIndex, pageModel.PageSize
                        , param, 1, 0, 1, 6);

        }

        protected void gvUserList_RowDataBound(object sender, GridViewRowEventArgs e) {
            if (e.Row.RowIndex >= 0) {
                e.Row.Attributes.Add("onmouseover", "this.style.backgroundColor='#66FF66';");
                e.Row.Attributes.Add("onmouseout", "this.style.backgroundColor='';");
            }
        }

        protected void gvUserList_RowDeleting(object sender, GridViewDeleteEventArgs e) {

            string pkid = gvUserList.DataKeys[e.RowIndex][0].ToString();
            if (Stat.BLL.Users.Delete(pkid))
                Common.Alert("操作成功！", "?");
            else
                Common.Alert("操作失败！");
        }

        protected void gvUserList_RowEditing(object sender, GridViewEditEventArgs e) {
            string userid = gvUserList.DataKeys[e.NewEditIndex][0].ToString();
            this.FillUserInfo(userid);
        }

        /// <summary>
        /// Switches to the edit panel. The user name is filled only when it is non-empty, and it is
        /// locked. The id goes into hdfUserId for the save handler.
        /// </summary>
        protected void FillUserInfo(string uid) {
            pnUserList.Visible = false;
            pnUserAdd.Visible = true;
            Stat.Model.Users m = Stat.BLL.Users.GetUserInfo(int.Parse(uid.ToString()));
            if (m != null) {
                if (m.UserName.Length > 0) {
                    txtUserName.Text = m.UserName;
                    txtUserName.Enabled = false;
                    hdfUserId.Value = m.UserId.ToString();
                    rBtnList.Items.FindByValue(m.UserState.ToString()).Selected = true;
                    txtUEmail.Text = m.UserEmail.ToString();
                    txtUQQ.Text = m.UserQQ.ToString();
                }
            }
        }

        /// <summary>
        /// Runs only when the page validators pass. The password comes from the first password box,
        /// and whether it is MD5-hashed follows the cached config.
        /// </summary>
        protected void btnSaveUser_Click(object sender, EventArgs e) {
            if (this.Page.IsValid) {
                Stat.Model.Users m = new Stat.Model.Users();
                m.UserId = Convert.ToInt32(hdfUserId.Value.ToString());
                m.UserPwd = txtUserPWD1.Text.ToString();
                m.UserState = Convert.ToInt32(rBtnList.SelectedValue);
                m.UserEmail = txtUEmail.Text;
                m.UserQQ = txtUQQ.Text;
                m.IsPwdMD5 = config.IsUserPwdMd5();
                if (Stat.BLL.Users.Edit(m))
                    Common.Alert("修改成功！", "?");
                else
                    Common.Alert("操作失败！");
            }
        }

        /// <summary>
        /// Search reads the current text but keeps the page number from the query string.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e) {
            this.GetUserList();
        }

    }
}
