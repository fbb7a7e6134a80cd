namespace Stat.web.Manerger
{
    public partial class MAdImg
    {
        protected global::System.Web.UI.WebControls.Panel pnWebList;
        protected global::System.Web.UI.WebControls.GridView gvWebList;
        protected global::System.Web.UI.WebControls.Panel pnEditWeb;
        protected global::System.Web.UI.WebControls.TextBox txtWebName;
        protected global::System.Web.UI.WebControls.TextBox txtWebUrl;
        protected global::System.Web.UI.WebControls.Panel pnBtnUpLoad;
        protected global::System.Web.UI.WebControls.FileUpload fupd;
        protected global::System.Web.UI.WebControls.Button btnUpFileImg;
        protected global::System.Web.UI.WebControls.Panel pnSignImg;
        protected global::System.Web.UI.WebControls.TextBox txtImgPath;
        protected global::System.Web.UI.WebControls.Button rebtn;
        protected global::System.Web.UI.WebControls.TextBox txtInfo;
        protected global::System.Web.UI.WebControls.TextBox txtSort;
        protected global::System.Web.UI.WebControls.RadioButtonList rBtnPasion;
        protected global::System.Web.UI.WebControls.RadioButtonList rBtnShowStype;
        protected global::System.Web.UI.WebControls.RadioButtonList rBtnState;
        protected global::System.Web.UI.WebControls.Button btnEditSave;
        protected global::System.Web.UI.WebControls.HiddenField hdfFrLinkId;
    }
}
