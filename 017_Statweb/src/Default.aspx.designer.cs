namespace Stat.web
{
    public partial class Default
    {
        protected global::System.Web.UI.WebControls.Literal ltrNav;
        protected global::System.Web.UI.WebControls.Literal ltrFlashNews;
        protected global::System.Web.UI.WebControls.Literal ltrFrendLinkImg;
        protected global::System.Web.UI.WebControls.Literal ltrFrendLinkTxt;
        protected global::System.Web.UI.WebControls.Literal ltrFoot;
    }
}
