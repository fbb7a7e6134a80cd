namespace Stat.web.v
{
    public partial class PVStat
    {
        protected global::System.Web.UI.WebControls.Literal LtrPVStatList;
        protected global::System.Web.UI.WebControls.Literal LtrPVStatPageIndex;
    }
}
