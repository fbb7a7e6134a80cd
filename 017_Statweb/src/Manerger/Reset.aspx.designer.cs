namespace Stat.web.Manerger
{
    public partial class Reset
    {
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
