namespace Stat.web.v
{
    public partial class WebsiteRole
    {
        protected global::System.Web.UI.WebControls.TextBox txtRuleName;
        protected global::System.Web.UI.WebControls.TextBox txtRuleContent;
        protected global::System.Web.UI.WebControls.RadioButtonList rBtnType;
        protected global::System.Web.UI.WebControls.RadioButtonList rBtnIsUse;
        protected global::System.Web.UI.WebControls.TextBox txtSort;
        protected global::System.Web.UI.WebControls.Button btnSaveRule;
        protected global::System.Web.UI.WebControls.HiddenField hdfWebid;
        protected global::System.Web.UI.WebControls.HiddenField hdfRuleId;
    }
}
