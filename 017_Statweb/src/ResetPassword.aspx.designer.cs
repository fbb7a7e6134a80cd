namespace Stat.web
{
    public partial class ResetPassword
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::web.Control.ccHead ccHead1;
        protected global::System.Web.UI.WebControls.Literal LtrTitle;
        protected global::System.Web.UI.WebControls.Literal LtrContent;
        protected global::System.Web.UI.WebControls.TextBox txtUname;
        protected global::System.Web.UI.WebControls.TextBox txtUEmail;
        protected global::System.Web.UI.WebControls.TextBox txtCheckCode;
        protected global::System.Web.UI.WebControls.Button btnSaveUser;
        protected global::web.Control.ccFoot ccFoot1;
    }
}
