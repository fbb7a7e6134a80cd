namespace Stat.web.v
{
    public partial class SKeyword
    {
        protected global::System.Web.UI.WebControls.Literal LtrKeyList;
        protected global::System.Web.UI.WebControls.Literal LtrKeywordPageIndex;
    }
}
