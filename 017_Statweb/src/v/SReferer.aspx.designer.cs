namespace Stat.web.v
{
    public partial class STReferer
    {
        protected global::System.Web.UI.WebControls.Literal LtrRp_TReferer;
        protected global::System.Web.UI.WebControls.Literal LtrTRefererList;
    }
}
