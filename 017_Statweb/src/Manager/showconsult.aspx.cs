/*
 * Shows log entries of type 2 in a paged grid. On the first request Page_Load reads and clamps the
 * page number and calls GetLog. GetLog queries the log layer with the shared PageInfo, binds the
 * grid, and appends a page-index strip and a divider to the literal.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Security;
using Stat.Model;
using Stat.Plugin;

namespace Stat.web.Manager
{
    public partial class ShowConsult : System.Web.UI.Page
    {
        /// <summary>
        /// Twenty rows per page. The log query fills RecordCount on this object through the ref
        /// parameter.
        /// </summary>
        private PageInfo pageModel = new PageInfo(20);
        private Stat.Model.Log logModel = new Stat.Model.Log();

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                pageModel.PageIndex = Common.Rq_Int("page");
                // A page below 1 becomes 1, so page=0 and page=-3 both show the first page.
                pageModel.PageIndex = pageModel.PageIndex < 1 ? 1 : pageModel.PageIndex;
                this.GetLog();
            }
        }

        private void GetLog()
        {
            logModel.Type = 2;
            // pageModel is passed by ref, so after this call RecordCount holds the total used by
            // the page-index strip below.
            gvList.DataSource = Stat.BLL.Log.Get(logModel, ref pageModel);
            gvList.DataBind();
            // This must run after the query, because the strip is built from the RecordCount and
            // PageIndex the query left in pageModel.
            ltrPageIndex.Text += JPageIndex.GetIndex.Get(pageModel.RecordCount, pageModel.PageIndex, pageModel.PageSize, "", 1, 0, 1, 7);
            ltrPageIndex.Text += "<br><hr style=\" width:98%; text-align:center;\" /><br>";
        }
    }
}
