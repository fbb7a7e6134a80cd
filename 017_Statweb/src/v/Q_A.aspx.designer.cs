namespace Stat.web.v
{
    public partial class Q_A
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::web.Control.ccHead ccHead1;
        protected global::web.Control.ccFoot ccFoot1;
    }
}
