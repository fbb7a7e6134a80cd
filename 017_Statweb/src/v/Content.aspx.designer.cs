namespace Stat.web.v
{
    public partial class Content
    {
        protected global::System.Web.UI.WebControls.Literal LtrRp_Content;
        protected global::System.Web.UI.WebControls.Literal LtrContentList;
    }
}
