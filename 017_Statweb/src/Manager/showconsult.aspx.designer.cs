namespace Stat.web.Manager
{
    public partial class ShowConsult
    {
        protected global::System.Web.UI.WebControls.GridView gvList;
        protected global::System.Web.UI.WebControls.Literal ltrPageIndex;
    }
}
