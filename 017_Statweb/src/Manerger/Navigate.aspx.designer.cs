namespace Stat.web.Manerger
{
    public partial class Navigate
    {
        protected global::System.Web.UI.WebControls.Panel pnWebList;
        protected global::System.Web.UI.WebControls.GridView gvWebList;
        protected global::System.Web.UI.WebControls.Panel pnEditWeb;
        protected global::System.Web.UI.WebControls.TextBox txtTitle;
        protected global::System.Web.UI.WebControls.TextBox txtSource;
        protected global::System.Web.UI.WebControls.TextBox content1;
        protected global::System.Web.UI.WebControls.RadioButtonList rBtnIsTop;
        protected global::System.Web.UI.WebControls.RadioButtonList rBtnIsPass;
        protected global::System.Web.UI.WebControls.Button btnEditSave;
        protected global::System.Web.UI.WebControls.HiddenField hdfId;
    }
}
