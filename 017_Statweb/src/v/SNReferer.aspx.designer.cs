namespace Stat.web.v
{
    public partial class SNReferer
    {
        protected global::System.Web.UI.WebControls.Literal LtrRp_Online;
        protected global::System.Web.UI.WebControls.Literal LtrOnRefererList;
        protected global::System.Web.UI.WebControls.Literal LtrOnRefererPageIndex;
    }
}
