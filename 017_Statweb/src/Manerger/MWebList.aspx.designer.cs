namespace Stat.web.Manerger
{
    public partial class MWebList
    {
        protected global::System.Web.UI.WebControls.Panel pnWebList;
        protected global::System.Web.UI.WebControls.TextBox txtW;
        protected global::System.Web.UI.WebControls.Button BtnSearch;
        protected global::System.Web.UI.WebControls.GridView gvWebList;
        protected global::System.Web.UI.WebControls.Literal PageIndex;
        protected global::System.Web.UI.WebControls.Panel pnAddUser;
        protected global::System.Web.UI.WebControls.TextBox txtUserName;
        protected global::System.Web.UI.WebControls.CustomValidator CustomValidator1;
        protected global::System.Web.UI.WebControls.TextBox txtUserPWD1;
        protected global::System.Web.UI.WebControls.HiddenField hdfWebid;
        protected global::System.Web.UI.WebControls.Button btnSaveUser;
        protected global::System.Web.UI.WebControls.Panel pnEditWeb;
        protected global::System.Web.UI.WebControls.TextBox txtWebName;
        protected global::System.Web.UI.WebControls.TextBox txtWebUrl;
        protected global::System.Web.UI.WebControls.Literal ltrPowerList;
        protected global::System.Web.UI.WebControls.HiddenField hdfEditWebid;
        protected global::System.Web.UI.WebControls.Button btnEditSave;
    }
}
