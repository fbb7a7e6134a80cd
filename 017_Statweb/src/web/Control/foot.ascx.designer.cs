namespace web.Control
{
    public partial class foot
    {
        protected global::System.Web.UI.WebControls.Literal ltrFoot;
    }
}
