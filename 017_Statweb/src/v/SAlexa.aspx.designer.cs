namespace Stat.web.v
{
    public partial class SAlexa
    {
        protected global::System.Web.UI.WebControls.Literal LtrRp_Alexa;
        protected global::System.Web.UI.WebControls.Literal LtrAlexaList;
    }
}
