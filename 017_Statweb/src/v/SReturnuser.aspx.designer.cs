namespace Stat.web.v
{
    public partial class SReturnuser
    {
        protected global::System.Web.UI.WebControls.Literal LtrRp_ReUser;
        protected global::System.Web.UI.WebControls.Literal LtrReUserList;
    }
}
