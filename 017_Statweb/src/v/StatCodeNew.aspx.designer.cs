namespace Stat.web.v
{
    public partial class StatCode1
    {
        protected global::System.Web.UI.WebControls.Literal ltrShowTypeList;
    }
}
