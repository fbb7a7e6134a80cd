/*
 * Handles the management login form. A click first checks the verification code, then requires a
 * non-empty name and password, then passes the trimmed credentials to the security object and
 * redirects according to role. The login button is disabled at the start of each click and
 * re-enabled on every path that does not redirect, so a rejected attempt leaves the form usable.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Plugin;
using Stat.BLL;
using Stat.Model;

using Stat.Security;

namespace Stat.web.Manerger
{
    public class Login : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected System.Web.UI.WebControls.TextBox txtUserLoginName;
        protected System.Web.UI.WebControls.TextBox txtUserLoginPwd;
        protected System.Web.UI.WebControls.TextBox txtCheckCode;
        protected System.Web.UI.WebControls.ImageButton btnLogin;

        /// <summary>
        /// Security backend created once per page instance; this one object checks the code,
        /// performs the login and reports the role afterwards.
        /// </summary>
        Stat.Security.ISecurity security = Stat.Security.DataFatory.CreateSecurity();

        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void Login_Click(object sender, ImageClickEventArgs e)
        {
            btnLogin.Enabled = false;
            // The entered code is compared under the key "CheckCode"; a mismatch returns before
            // the credentials are looked at.
            if (!security.CheckCode("CheckCode", txtCheckCode.Text))
            {
                btnLogin.Enabled = true;
                return;
            }

            if (!CheckForm())
            {
                btnLogin.Enabled = true;
                return;
            }

            Stat.Model.Users loginModel = new Stat.Model.Users();
            loginModel.UserName = txtUserLoginName.Text.Trim();
            loginModel.UserPwd = txtUserLoginPwd.Text.Trim();
            // On success a master goes to the manager main page and a user to the website list; an
            // account with neither role reaches Response.End with no redirect.
            if (security.Login(loginModel))
            {
                btnLogin.Enabled = true;
                if (security.IsMaster())
                {
                    Response.Redirect("/Manager/Main.Aspx");
                }
                else if(security.IsUser())
                {
                    Response.Redirect("/v/WebsiteList.aspx");
                }
                Response.End();
                return;
            }
            
            btnLogin.Enabled = true;
        }
        private bool CheckForm()
        {

            string UserLoginName = this.txtUserLoginName.Text;
            string UserLoginPwd = this.txtUserLoginPwd.Text;
            // This tests the untrimmed text, so whitespace-only input passes here and becomes
            // empty only after the trimming in Login_Click.
            if (UserLoginName.Equals("") || UserLoginPwd.Equals(""))
            {
                Common.Alert("温馨提示：用户名或者密码为空");
                btnLogin.Enabled = true;
                return false;
            }
            return true;
        }
    }
}
