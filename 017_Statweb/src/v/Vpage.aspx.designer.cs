namespace Stat.web.v
{
    public partial class Vpage
    {
        protected global::System.Web.UI.WebControls.Literal LtrVpagetList;
        protected global::System.Web.UI.WebControls.Literal LtrVpagePageIndex;
    }
}
