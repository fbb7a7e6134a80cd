namespace Stat.web.v
{
    public partial class vIP
    {
        protected global::System.Web.UI.WebControls.Literal LtrVIPList;
        protected global::System.Web.UI.WebControls.Literal LtrvIPPageIndex;
    }
}
