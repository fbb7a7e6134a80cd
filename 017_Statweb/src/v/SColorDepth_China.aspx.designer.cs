namespace Stat.web.v
{
    public partial class SColorDepth
    {
        protected global::System.Web.UI.WebControls.Literal LtrRp_Color;
        protected global::System.Web.UI.WebControls.Literal LtrColorList;
    }
}
