/*
 * Shows one page of log records whose Type is 1, and only on the first request, not on postbacks.
 * The page number comes from the "page" query value and is raised to at least 1. PageInfo is
 * passed by ref so the log query can fill RecordCount, which the pager markup added to
 * ltrPageIndex then uses.
 */
using System;
using Stat.Plugin;
using Stat.Cache;
using Stat.Model;
using Stat.BLL;

namespace Stat.web.Manager
{
    public partial class ShowAppRuned : System.Web.UI.Page
    {
        protected System.Web.UI.WebControls.GridView gvList;
        protected System.Web.UI.WebControls.Literal ltrPageIndex;
        private Stat.Model.Log logModel = new Stat.Model.Log();
        /// <summary>
        /// Twenty records per page; PageIndex is set from the query before GetLog runs.
        /// </summary>
        PageInfo pageModel = new PageInfo(20);

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                pageModel.PageIndex = Common.Rq_Int("page");
                pageModel.PageIndex = pageModel.PageIndex < 1 ? 1 : pageModel.PageIndex;
                GetLog();
            }
        }
        private void GetLog() 
        {
            logModel.Type = 1;
            gvList.DataSource = Stat.BLL.Log.Get(logModel, ref pageModel);
            gvList.DataBind();
            // The pager text is appended with +=, so it adds to any text the literal already
            // holds.
            ltrPageIndex.Text += JPageIndex.GetIndex.Get(pageModel.RecordCount, pageModel.PageIndex, pageModel.PageSize, "", 1, 0, 1, 7);
            ltrPageIndex.Text += "<br><hr style=\" width:98%; text-align:center;\" /><br>";
        }
       
    }
}
