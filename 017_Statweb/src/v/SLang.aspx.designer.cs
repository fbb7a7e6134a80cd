namespace Stat.web.v
{
    public partial class SLang
    {
        protected global::System.Web.UI.WebControls.Literal LtrRp_Lang;
        protected global::System.Web.UI.WebControls.Literal LtrLangList;
    }
}
