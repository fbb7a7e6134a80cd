namespace Stat.web.v
{
    public partial class SOnLinePage
    {
        protected global::System.Web.UI.WebControls.Literal LtrRp_Online;
        protected global::System.Web.UI.WebControls.Literal LtrOnPageList;
        protected global::System.Web.UI.WebControls.Literal LtrOnPagePageIndex;
    }
}
