namespace Stat.web.Manager
{
    public partial class ShowDatabase
    {
        protected global::System.Web.UI.WebControls.DropDownList ddlBase;
        protected global::System.Web.UI.WebControls.DropDownList ddlTables;
        protected global::System.Web.UI.WebControls.DropDownList ddlSort;
        protected global::System.Web.UI.WebControls.TextBox txtGetFilde;
        protected global::System.Web.UI.WebControls.TextBox txtSearchFilde;
        protected global::System.Web.UI.WebControls.TextBox txtKeyword;
        protected global::System.Web.UI.WebControls.Button btnSearch;
        protected global::System.Web.UI.WebControls.GridView gvList;
        protected global::System.Web.UI.WebControls.Literal ltrPageIndex;
    }
}
