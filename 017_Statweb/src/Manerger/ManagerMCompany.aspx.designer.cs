namespace Stat.web.Manerger
{
    public partial class MCompany
    {
        protected global::System.Web.UI.WebControls.Panel pnWebList;
        protected global::System.Web.UI.WebControls.Panel pnEditWeb;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea txtGSJJ;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea txtCCJS;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea txtRCZP;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea txtLXWM;
        protected global::System.Web.UI.WebControls.Button btnEditSave;
        protected global::System.Web.UI.WebControls.HiddenField hdfId;
    }
}
