/*
 * Handles a login post on every load. The user name, password and check code are read from the
 * request, and then Ulogin runs its checks in a fixed order and redirects by role on success.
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
using Stat.Plugin;

namespace Stat.web
{
    public partial class UserLogin : System.Web.UI.Page
    {
        IConfig config = CacheFatory.CreateConfig();
        ISecurity security = DataFatory.CreateSecurity();

        string txtUserName = "";
        string txtUserPwd = "";
        string txtCheckCode = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            txtUserName = Common.Rq("txtUserName");
            txtUserPwd = Common.Rq("txtUserPwd");
            txtCheckCode = Common.Rq("txtCheckCode");
            //用户登录
            Ulogin();
        }
        #region private void Ulogin()
        /// <summary>
        /// 登录验证
        /// </summary>
        private void Ulogin()
        {
            // Login can be switched off in config, and this check runs before the check code or
            // the credentials are examined.
            if (!config.IsAllowUserLogin())
            {
                Common.Alert_Top("温馨提示：系统暂时关闭用户登录！", "/default.aspx");
                return;
            }
            // The check code is compared under the cookie name CheckCode that the captcha page
            // writes. A mismatch stops the method before the form or credentials are checked.
            if (!security.CheckCode("CheckCode", txtCheckCode)) return;
            if (!CheckForm()) return;
            Users info = new Users();
            info.UserName = txtUserName;
            info.UserPwd = txtUserPwd;
            // After a successful login the administrator role is tested first. Response.Redirect
            // with one argument ends the request, so Response.End runs only when the account has
            // neither role.
            if (security.Login(info))
            {
                if (security.IsMaster())
                {
                    Response.Redirect("Manager/Main.Aspx");
                }
                else if (security.IsUser())
                {
                    Response.Redirect("v/WebsiteList.aspx");
                }
                Response.End();
            }
            else
            {
                Common.HistoryGo(-1);
            }
        }
        #endregion

        #region private bool CheckForm()
        /// <summary>
        /// 验证表单提交
        /// </summary>
        /// <returns></returns>
        private bool CheckForm()
        {
            string strMsg = "";
            // An empty string in either field stops the login with an alert pointing at
            // /default.aspx; whitespace-only input passes this test.
            if (txtUserName.Equals("") || txtUserPwd.Equals(""))
            {
                strMsg = "温馨提示：用户名或者密码为空";
                Common.Alert_Top(strMsg, "/default.aspx");
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion
    }
}
