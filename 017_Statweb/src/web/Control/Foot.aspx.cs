/*
 * Header user control ccHead. The logo always comes from config, and signed-in members or
 * administrators get the name, account, site-list and logout link strings the markup shows. The
 * user check runs before the administrator check, and a visitor who passes neither leaves all four
 * strings null.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.BLL;
using Stat.Model;
using Stat.Security;
using Stat.Cache;
using Stat.Plugin;

namespace web.Control
{
    public partial class ccHead : System.Web.UI.UserControl
    {
        private ISecurity security = DataFatory.CreateSecurity();
        private IConfig config = CacheFatory.CreateConfig();

        protected Stat.web.v.AdTop AdTop1;

        protected string uName;
        protected string uSiteList;
        protected string uData;
        protected string uExit;
        protected string WebLogo;

        protected void Page_Load(object sender, EventArgs e)
        {
            WebLogo = config.WebLogo();
            if (security.IsUser())//登录用户
            {
                uName = security.GetCurrentUserName();
                uData = " | <a href=\"/v/MemberCenter.aspx\">我的账号</a> ";
                uSiteList = " | <a href=\"/v/WebsiteList.aspx\">站点列表</a> | ";
                uExit = " | <a href=\"/v/logout.aspx\">退出</a>";
            }
            else if (security.IsMaster())//管理员
            {
                // Administrator links in this control point under /Manager/, for both the main
                // page and the logout page.
                uName = "欢迎：<a href=\"/Manager/Main.Aspx\">" + security.GetCurrentUserName() + "</a> ";
                uExit = " | <a href=\"/Manager/logout.aspx\">退出</a>";
            }
        }
    }

}
