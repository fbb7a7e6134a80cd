namespace Stat.web.v
{
    public partial class Vexit
    {
        protected global::System.Web.UI.WebControls.Button btnTd;
        protected global::System.Web.UI.WebControls.Button btnYd;
        protected global::System.Web.UI.WebControls.Button btn7d;
        protected global::System.Web.UI.WebControls.Button btnMd;
        protected global::System.Web.UI.WebControls.Button btnPro;
        protected global::System.Web.UI.WebControls.Button btnNext;
        protected global::System.Web.UI.WebControls.TextBox txtStartDate;
        protected global::System.Web.UI.WebControls.TextBox txtEndDate;
        protected global::System.Web.UI.WebControls.Button btnShowTime;
        protected global::System.Web.UI.WebControls.Literal LtrVexitList;
        protected global::System.Web.UI.WebControls.Literal LtrVexitPageIndex;
    }
}
