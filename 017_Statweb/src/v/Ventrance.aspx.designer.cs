namespace Stat.web.v
{
    public partial class Ventrance
    {
        protected global::System.Web.UI.WebControls.Literal LtrVenterList;
        protected global::System.Web.UI.WebControls.Literal LtrVenterPageIndex;
    }
}
