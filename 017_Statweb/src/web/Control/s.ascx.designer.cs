namespace web.Control
{
    public partial class Head2
    {
        protected global::System.Web.UI.WebControls.Literal AD_top;
    }
}
