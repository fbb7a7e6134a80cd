namespace Stat.web.v
{
    public partial class ST
    {
        protected global::System.Web.UI.WebControls.ContentPlaceHolder head;
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::web.Control.ccHead ccHead1;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder cpTop;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder cpMSG;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder cpNAV;
        protected global::System.Web.UI.WebControls.ContentPlaceHolder cpMain;
        protected global::web.Control.ccFoot ccFoot1;
    }
}
