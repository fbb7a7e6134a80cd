namespace Stat.web.v
{
    public partial class SJavaApplets
    {
        protected global::System.Web.UI.WebControls.Literal LtrRp_JavaApplet;
        protected global::System.Web.UI.WebControls.Literal LtrJavaAppletList;
    }
}
