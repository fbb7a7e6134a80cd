namespace Stat.web.Manager
{
    public partial class ShowActive2
    {
        protected global::System.Web.UI.WebControls.DropDownList dpdType;
        protected global::System.Web.UI.WebControls.TextBox txtDateTime;
        protected global::System.Web.UI.WebControls.Button btnSearce;
        protected global::System.Web.UI.WebControls.Literal ltrMsg;
    }
}
