namespace Stat.web.Manager
{
    public partial class Master
    {
        protected global::System.Web.UI.WebControls.Panel pnUserList;
        protected global::System.Web.UI.WebControls.GridView gvUserList;
        protected global::System.Web.UI.WebControls.TextBox txtW;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.Literal ltrPageIndex;
        protected global::System.Web.UI.WebControls.Panel pnUserAdd;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.HiddenField hdfUserId;
        protected global::System.Web.UI.WebControls.TextBox txtUserPWD1;
        protected global::System.Web.UI.WebControls.TextBox txtUserPWD2;
        protected global::System.Web.UI.WebControls.TextBox txtUEmail;
        protected global::System.Web.UI.WebControls.TextBox txtUQQ;
        protected global::System.Web.UI.WebControls.TextBox txtSysID;
        protected global::System.Web.UI.WebControls.RadioButtonList rBtnList;
        protected global::System.Web.UI.WebControls.Button btnSaveUser;
        protected global::System.Web.UI.WebControls.HiddenField hdfOldPWD;
        protected global::System.Web.UI.WebControls.Panel pnPower;
        protected global::System.Web.UI.WebControls.Literal ltrMasterName;
        protected global::System.Web.UI.WebControls.Literal ltrPowerList;
        protected global::System.Web.UI.WebControls.Button btnEditSave;
        protected global::System.Web.UI.WebControls.HiddenField hdfEditMasterId;
    }
}
