namespace Stat.web
{
    public partial class rczp
    {
        protected global::System.Web.UI.WebControls.Literal ltrContent;
    }
}
