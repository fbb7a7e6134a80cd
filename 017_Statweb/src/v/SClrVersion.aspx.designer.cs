namespace Stat.web.v
{
    public partial class SClrVersion
    {
        protected global::System.Web.UI.WebControls.Literal LtrRp_NetFW;
        protected global::System.Web.UI.WebControls.Literal LtrNetFWList;
    }
}
