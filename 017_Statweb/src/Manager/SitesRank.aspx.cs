/*
 * Shows a daily site ranking in a grid. On the first load the date box is set to yesterday.
 * Clicking show parses the box, binds ViewDay.Rank for that date and numbers the rows.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.BLL;
using Stat.Model;
using Stat.Cache;
using Stat.Security;


namespace Stat.web.Manager {
    public class SitesRank : System.Web.UI.Page {
        protected TextBox txtDate;
        protected Button btnShow;
        protected GridView GvList;
        protected Literal ltrPageIndex;

        /// <summary>
        /// This is a per-request field, so numbering restarts at 1 on each postback. Each bound
        /// data row takes the next value: 1, 2, 3 and so on.
        /// </summary>
        private int RandNum = 1;

        protected void Page_Load(object sender, EventArgs e) {
            if (!IsPostBack) {
                DateTime d = DateTime.Now.AddDays(-1);
                txtDate.Text = d.ToShortDateString();
            }
        }
        private void GetRank(DateTime dt) {
            GvList.DataSource = BLL.ViewDay.Rank(dt);
            GvList.DataBind();
            txtDate.Text = dt.ToShortDateString();
        }
        protected void btnShow_Click(object sender, EventArgs e) {
            try {
                // An unparseable date is caught below, and its message goes into ltrPageIndex
                // instead of the grid.
                DateTime dt = Convert.ToDateTime(txtDate.Text);
                this.GetRank(dt);

            } catch (Exception exc) {
                ltrPageIndex.Text = exc.Message;
                return;
            }
        }

        protected void GvList_RowDataBound(object sender, GridViewRowEventArgs e) {
            // Header and footer rows have RowIndex -1, so only data rows get a rank number.
            if (e.Row.RowIndex >= 0) {
                e.Row.Cells[0].Text = (RandNum++).ToString();
            }
        }
    }
}
