namespace Stat.web.v
{
    public partial class UsersAddEdit
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::web.Control.ccHead ccHead1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder cpMain;
        protected global::web.Control.ccFoot ccFoot1;
    }
}
