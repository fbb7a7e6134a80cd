namespace web.Control
{
    public partial class ccFoot
    {
        protected global::System.Web.UI.WebControls.Literal ltrFoot;
    }
}
