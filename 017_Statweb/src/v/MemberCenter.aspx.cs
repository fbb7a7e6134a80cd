/*
 * Member profile page. Only a user who is logged in and passes IsUser gets past the load check;
 * anyone else gets a message and the response ends. The first request fills the form from the
 * current user's record and keeps the user id in a hidden field. Saving rebuilds a Users model
 * from the form and calls Users.Edit only after CheckOldPassWord accepts the old password for that
 * id.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Stat.Cache;
using Stat.Security;
namespace Stat.web.v
{
    public class MemberCenter : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected global::web.Control.ccHead ccHead1;
        protected TextBox txtUserName;
        protected HiddenField hdfUserId;
        protected TextBox txtOldPWD;
        protected TextBox txtUserPWD1;
        protected TextBox txtUserPWD2;
        protected TextBox txtUEmail;
        protected TextBox txtUQQ;
        protected HiddenField hdfOldPWD;
        protected Button btnSaveUserInfo;
        protected global::web.Control.ccFoot ccFoot1;

        private ISecurity security = DataFatory.CreateSecurity();
        private IConfig config = CacheFatory.CreateConfig();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!(security.IsUserLogin() && security.IsUser()))
            {
                Response.Write("您还没有登录，请先登录！"); Response.End();
            }
            if (!Page.IsPostBack)
            {
                FillUserInfo();
            }
        }
        protected void FillUserInfo()
        {
            Stat.Model.Users model = Stat.BLL.Users.GetUserInfo(security.GetCurrentUserID());
            // The user name is shown read-only and is not part of the model that gets saved. The
            // hidden id set here is what the save handler later parses.
            if (model != null && model.UserName.Length > 0)
            {
                txtUserName.Text = model.UserName;
                txtUserName.Enabled = false;
                hdfOldPWD.Value = string.Empty;
                hdfUserId.Value = model.UserId.ToString();
                txtUEmail.Text = model.UserEmail;
                txtUQQ.Text = model.UserQQ;
            }
        }
        protected void btnSaveWebsite2_Click(object sender, EventArgs e)
        {
            Stat.Model.Users model = new Stat.Model.Users();
            // Convert.ToInt32 throws on an empty value, so saving depends on FillUserInfo having
            // set the hidden id.
            model.UserId = Convert.ToInt32(hdfUserId.Value);
            model.UserPwd = txtUserPWD1.Text.Trim();
            model.UserEmail = txtUEmail.Text.Trim();
            model.UserQQ = txtUQQ.Text.Trim();
            model.UserState = 1;
            model.IsPwdMD5 = config.IsUserPwdMd5();
            if (CheckOldPassWord(model.UserId))
            {
                if (Stat.BLL.Users.Edit(model))
                {
                    Stat.Plugin.Common.Alert("修改成功！","?");
                }
                else
                {
                    Stat.Plugin.Common.Alert("操作失败！");
                }
            }
            else
            {
                Stat.Plugin.Common.Alert("旧密码输入错误！");
            }
        }
        /// <summary>
        /// Returns false when the posted id differs from the logged-in user's id. The typed old
        /// password is trimmed and, when the site stores MD5 passwords, hashed before comparing.
        /// Both sides are upper-cased, so hash text written as "ab12" matches "AB12". A missing
        /// record or a null stored password gives false.
        /// </summary>
        protected bool CheckOldPassWord(int UserId)
        {
            if (security.GetCurrentUserID() != UserId) { return false; }
            string oldPwd =txtOldPWD.Text.Trim();
            if (config.IsUserPwdMd5())
            {
                oldPwd = Stat.Plugin.Common.MD5(oldPwd);
            }
            bool boo = false;
            Stat.Model.Users stored = Stat.BLL.Users.GetUserInfo(UserId);
            if (stored != null && stored.UserPwd != null && oldPwd.ToUpper() == stored.UserPwd.Trim().ToUpper())
            {
                boo = true;
            }
            return boo;
        }
    }
}
