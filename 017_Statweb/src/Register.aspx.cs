using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Stat.BLL;
using Stat.Cache;
using Stat.Security;
namespace Stat.web
{
    public class Register : System.Web.UI.Page
    {
        protected global::web.Control.ccHead ccHead1;
        protected Literal LtrTitle;
        protected Literal LtrContent;
        protected Literal ltrCopyRight;
        protected global::web.Control.ccFoot ccFoot1;

        private IConfig config = CacheFatory.CreateConfig();
        private ISecurity security =DataFatory.CreateSecurity();
        private Stat.Model.Users model = new Stat.Model.Users();
        private string txtCheckCode = "";
        protected void Page_Load(object sender, EventArgs e)
        {

            if (Plugin.Common.Rq("ac").ToLower() == "add")
            {
                model.UserName =Plugin.Common.Rq("txtUname");
                model.UserPwd = Plugin.Common.Rq("txtUserPWD1");
                model.UserEmail = Plugin.Common.Rq("txtUEmail");
                // The QQ field passes through Rq_Int, so the stored text is the integer Rq_Int
                // returns, turned back into a string.
                model.UserQQ = Plugin.Common.Rq_Int("txtUQQ").ToString();
                model.IsPwdMD5 = config.IsUserPwdMd5();
                model.UserState = 1;
                txtCheckCode = Plugin.Common.Rq("txtCheckCode");
                SaveUser();
            }
            if (!IsPostBack)
            {
              GetTop1();
            }
            ltrCopyRight.Text = config.WebCopy();
        }       
        protected void GetTop1()
        {
        }
        /// <summary>
        /// Checks run in order and stop at the first failure: registration must be enabled, the
        /// code must pass CheckCode under the name "CheckCode", the name must not be all digits,
        /// and name and password must be non-empty. The code check and the empty checks return with
        /// no message. Users.Add runs only after every check passes.
        /// </summary>
        private void SaveUser()
        {
            if(!config.IsAllowRegister()){
                Plugin.Common.Alert("系统暂时停止新用户注册！");return;
            }
            if (!security.CheckCode("CheckCode", txtCheckCode)) { return; }
            if (Plugin.Common.IsNumeric(model.UserName))
            {
                Plugin.Common.Alert("用户名不能全是数字组成！");return;
            }
            if (model.UserName.Length <= 0) { return; }
            if (model.UserPwd.Length <= 0) { return; }
            if (Stat.BLL.Users.Add(model))
            {
                Plugin.Common.Alert("注册成功！", "Default.aspx");
            }
            else
            {
                Plugin.Common.Alert("操作失败！");
            }
        }

    }
}
