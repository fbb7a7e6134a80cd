namespace Stat.web.v
{
    public partial class Hour
    {
        protected global::System.Web.UI.WebControls.Literal LtrRp_Hour;
        protected global::System.Web.UI.WebControls.Literal LtrHourList;
    }
}
