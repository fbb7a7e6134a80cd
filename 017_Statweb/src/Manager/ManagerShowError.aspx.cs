/*
 * Lists log entries of type 3, twenty per page. The page number comes from Common.Rq_Int("page"),
 * and values below 1 are clamped to 1. GetLog binds the grid, then appends pager HTML and a
 * divider to ltrPageIndex.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Stat.Plugin;
using Stat.BLL;
using Stat.Model;

namespace Stat.web.Manager
{
    public partial class ShowError : System.Web.UI.Page
    {
        private Stat.Model.Log logModel = new Stat.Model.Log();
        private Stat.Model.PageInfo pageModel = new Stat.Model.PageInfo(20);
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                pageModel.PageIndex = Common.Rq_Int("page");
                // A page of 0 or a negative page becomes 1.
                pageModel.PageIndex = pageModel.PageIndex < 1 ? 1 : pageModel.PageIndex;
                GetLog();
            }       
        }

        private void GetLog()
        {
            logModel.Type = 3;//收集错误
            gvList.DataSource = Stat.BLL.Log.Get(logModel, ref pageModel);
            gvList.DataBind();
            // pageModel goes to Log.Get by ref, and its RecordCount is read only after that call
            // to build the pager. No extra query string is passed, so pager links carry only the
            // page.
            ltrPageIndex.Text += JPageIndex.GetIndex.Get(pageModel.RecordCount, pageModel.PageIndex, pageModel.PageSize, "", 1, 0, 1, 7);
            ltrPageIndex.Text += "<br><hr style=\" width:98%; text-align:center;\" /><br>";
        }
    }
}
