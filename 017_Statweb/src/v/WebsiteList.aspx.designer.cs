namespace Stat.web.v
{
    public partial class WebsiteList
    {
        protected global::System.Web.UI.WebControls.GridView GvList;
        protected global::System.Web.UI.WebControls.Literal LtrPageIndex;
    }
}
