namespace Stat.web.Manerger
{
    public partial class MAdCode
    {
        protected global::System.Web.UI.WebControls.Panel pnWebList;
        protected global::System.Web.UI.WebControls.GridView gvWebList;
        protected global::System.Web.UI.WebControls.Panel pnEditWeb;
        protected global::System.Web.UI.WebControls.TextBox txtName;
        protected global::System.Web.UI.WebControls.TextBox txtCode;
        protected global::System.Web.UI.WebControls.DropDownList dpdPosition;
        protected global::System.Web.UI.WebControls.RadioButtonList rBtnState;
        protected global::System.Web.UI.WebControls.Button btnEditSave;
        protected global::System.Web.UI.WebControls.HiddenField hdfAdId;
    }
}
