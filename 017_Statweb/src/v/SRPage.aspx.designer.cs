namespace Stat.web.v
{
    public partial class SRPage
    {
        protected global::System.Web.UI.WebControls.Literal LtrRPageList;
        protected global::System.Web.UI.WebControls.Literal LtrRpagePageIndex;
    }
}
