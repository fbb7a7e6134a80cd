/*
 * Shows the rows of one table from a chosen database, with paging, column selection, a keyword
 * search and a sort order. On a first GET, Initialize restores the database, the table, the
 * fields, the keyword and the sort from the query string, and FilldllTables fills the table list
 * for the chosen database. On every request, Page_PreRender calls GetList, which builds a Database
 * model from the controls, binds the grid and then has GetIndex write pager links. Those links
 * carry the same settings back in the query string, so each page reopens the same view.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Stat.Model;
using Stat.BLL;
using Stat.Plugin;

namespace Stat.web.Manager
{
    public partial class ShowDatabase : System.Web.UI.Page
    {
        private PageInfo pageInfoModel = new PageInfo(20);
        private Stat.Model.Database databaseModel = new Stat.Model.Database();
        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            // Reads the page number from the "page" query parameter; the next line raises anything
            // below 1, such as 0 or -3, to 1.
            this.pageInfoModel.PageIndex = Common.Rq_Int("page");
            this.pageInfoModel.PageIndex = this.pageInfoModel.PageIndex < 1 ? 1 : this.pageInfoModel.PageIndex;
            if (!IsPostBack)
            {
                Initialize();
            }
        }

        /// <summary>
        /// 列出数据：在选择数据库的事件重新填写表之后
        /// </summary>
        protected void Page_PreRender(object sender, EventArgs e)
        {
            // PreRender runs after postback events, so when ddlBase_SelectedIndexChanged has
            // refilled ddlTables, GetList already reads the new table list.
            GetList();
        }
        #endregion

        #region 初始化
        /// <summary>
        /// 初始化
        /// </summary>
        private void Initialize()
        {
            // Clears the current selection first, so setting Selected on one item cannot leave two
            // items selected in the drop-down list.
            ddlBase.SelectedIndex = -1;
            if (ddlBase.Items.FindByValue(Common.Rq("s")) != null)
            {
                ddlBase.Items.FindByValue(Common.Rq("s")).Selected = true;
            }
            // Must run after the database is selected, because FilldllTables reads
            // ddlBase.SelectedValue to pick which tables to load.
            FilldllTables();
            ddlTables.SelectedIndex = -1;
            // Matches "t" against the item text, because GetIndex writes the table's text
            // (Datatable) into "t", not its value.
            if (ddlTables.Items.FindByText(Common.Rq("t")) != null)
            {
                ddlTables.Items.FindByText(Common.Rq("t")).Selected = true;
            }
            this.txtGetFilde.Text = Common.Rq("gf");
            txtSearchFilde.Text = Common.Rq("qf");
            this.txtKeyword.Text = Common.Rq("w");
            // "st" holds 0 or 1 as written by GetIndex from SortStype, and it is matched against
            // ddlSort's item values.
            ddlSort.Items.FindByValue(Common.Rq_Int("st").ToString()).Selected = true;
        }
        #endregion
        private void FilldllTables()
        {
            // Prefixing "0" turns an empty selection into "0", which gives 0, while "5" becomes
            // "05", which gives 5.
            int databaseId = Convert.ToInt32("0" + ddlBase.SelectedValue);
            string[,] TableName = Stat.BLL.Database.GetTables(databaseId);
            ddlTables.Items.Clear();
            for (int i = 0; i < TableName.GetLength(0); i++)
            {
                // Column 1 becomes the item text, which GetList uses as the table name. Column 0
                // becomes the item value, which GetList uses as the sort field.
                ddlTables.Items.Add(new ListItem(TableName[i, 1], TableName[i, 0]));
            }
        }

        private void GetList()
        {

            this.databaseModel.DatabaseId = Convert.ToInt32("0" + ddlBase.SelectedValue);
            this.databaseModel.Datatable = ddlTables.SelectedItem.Text.Trim();
            this.databaseModel.SortField = ddlTables.SelectedValue;
            // When the field box is blank, "*" is used, so every column is selected.
            this.databaseModel.GetField = this.txtGetFilde.Text.Trim() == "" ? "*" : this.txtGetFilde.Text.Trim();
            // Sort value "0" maps to 0, and any other value maps to 1.
            this.databaseModel.SortStype = this.ddlSort.SelectedValue == "0" ? 0 : 1;
            this.databaseModel.QueryField = this.txtSearchFilde.Text.Trim();
            this.databaseModel.Keyword = this.txtKeyword.Text.Trim();
            // pageInfoModel is passed by ref, and GetIndex then reads its RecordCount, so the
            // pager uses whatever this call left there.
            this.gvList.DataSource = Stat.BLL.Database.GetList(this.databaseModel, ref this.pageInfoModel);
            this.gvList.DataBind();
            GetIndex();
        }

        private void GetIndex()
        {
            // Builds the query string that Initialize reads back on the next GET: t, s, gf, qf, w
            // and st. The page number is added by the pager itself.
            string _Url = "t=" + this.databaseModel.Datatable;
            _Url += "&s=" + this.databaseModel.DatabaseId;
            _Url += "&gf=" + this.databaseModel.GetField;
            _Url += "&qf=" + this.databaseModel.QueryField;
            _Url += "&w=" + this.databaseModel.Keyword;
            _Url += "&st=" + this.databaseModel.SortStype;
            this.ltrPageIndex.Text = JPageIndex.GetIndex.Get(this.pageInfoModel.RecordCount, this.pageInfoModel.PageIndex, this.pageInfoModel.PageSize, 0, 1, _Url);
        }


        /// <summary>
        /// No body is needed here, because Page_PreRender calls GetList on this postback too, and
        /// it reads the current text boxes.
        /// </summary>
        protected void btnSearch_Click(object sender, EventArgs e)
        {
        }

        protected void ddlBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the tables for the newly selected database. The grid is then refreshed in
            // Page_PreRender.
            FilldllTables();
        }

    }
}
