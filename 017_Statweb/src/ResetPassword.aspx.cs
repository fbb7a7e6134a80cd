/*
 * Password-reset page. The button passes the entered user name and email, both trimmed, together
 * with the configured MD5 password setting to Stmp.ResetPassWord. GetTop1 is called on the first
 * load but has an empty body.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Model;
using Stat.Cache;
using Stat.Security;

namespace Stat.web
{
    public partial class ResetPassword : System.Web.UI.Page
    {
        IConfig config = CacheFatory.CreateConfig();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                GetTop1();
            }
        }
        #region protected void GetTop1()
        protected void GetTop1()
        {
        }
        #endregion
        //重置密码
        protected void btnSaveUser_Click(object sender, EventArgs e)
        {
            // The disabled state and the waiting label are set and undone within one server
            // request, so the rendered button arrives enabled and showing the final label.
            btnSaveUser.Enabled = false;
            btnSaveUser.Text = "请等待。。。";
            Users info = new Users();
            info.UserName = txtUname.Text.Trim();
            info.UserEmail = txtUEmail.Text.Trim();
            info.IsPwdMD5 = config.IsUserPwdMd5();
            Stat.BLL.Stmp.ResetPassWord(info);
            btnSaveUser.Text = "再来一次。";
            btnSaveUser.Enabled = true;
        }
    }
}
