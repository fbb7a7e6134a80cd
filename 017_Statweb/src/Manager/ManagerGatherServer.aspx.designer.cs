namespace Stat.web.Manager
{
    public partial class GatherServer
    {
        protected global::System.Web.UI.WebControls.Panel pnWebList;
        protected global::System.Web.UI.WebControls.GridView gvWebList;
        protected global::System.Web.UI.WebControls.Panel pnEditWeb;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.TextBox txtUrl;
        protected global::System.Web.UI.WebControls.TextBox txtSpeed;
        protected global::System.Web.UI.WebControls.TextBox TextExp;
        protected global::System.Web.UI.WebControls.RadioButtonList rBtnIsUse;
        protected global::System.Web.UI.WebControls.RadioButtonList rBtnIsOpen;
        protected global::System.Web.UI.WebControls.Button btnEditSave;
        protected global::System.Web.UI.WebControls.HiddenField hdfId;
    }
}
