/*
 * Logs a user in when the page loads, using the Uname, Upwd and optional Uurl request values.
 * Ulogin first checks that configuration allows logins, then requires both fields. Next it passes
 * a Users model to the security provider's Login. On success it redirects to Uurl when one is
 * given or writes "Succeed!"; on failure it shows an alert pointing to "/".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat;
using Stat.Model;
using Stat.BLL;
using Stat.Plugin;
using Stat.Security;
using Stat.Cache;


namespace Stat.web.API
{
    public class UserLogin : System.Web.UI.Page
    {
        ISecurity security = DataFatory.CreateSecurity();
        IConfig config=  CacheFatory.CreateConfig();

        /// <summary>
        /// Filled in Page_Load before Ulogin reads them.
        /// </summary>
        private string txtUserName = "", txtUserPwd = "", txtUrl = "";

        protected void Page_Load(object sender, EventArgs e)
        {
            txtUserName = Common.Rq("Uname");
            txtUserPwd = Common.Rq("Upwd");
            txtUrl = Common.Rq("Uurl");
            Ulogin();

        }



        private void Ulogin()
        {


            bool isOk;
            isOk = config.IsAllowUserLogin();
            if (!isOk) {
                Response.Write("Failed! 温馨提示："+"系统暂时关闭用户登录！");
                Response.End();
                return;
            }

            isOk=CheckForm();
            if (!isOk) return;
 
            Stat.Model.Users user = new Stat.Model.Users();
            user.UserName = txtUserName;
            user.UserPwd = txtUserPwd;


            isOk = security.Login(user);

            if (isOk)
            {
                // isOk is reused here to mean a return URL was supplied.
                isOk = txtUrl.Length > 0;
                if (isOk) Response.Redirect(txtUrl);
                else Response.Write("Succeed!");
                Response.End();
            }
            else
                Common.Alert_Top("登录失败！", "/");
        }

        private bool CheckForm()
        {
            // Either field empty stops the page with an alert, so Login is never called with a
            // blank name or password.
            if (txtUserName.Equals("") || txtUserPwd.Equals(""))
            {
                Common.Alert_Top("用户名,密码不能够为空！", "/");
                Response.End();
                return false;
            }
            return true;
        }
    }
}
