/*
 * Shows the Product text of the first company record from the cache layer, only on the first load.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Cache;
using Stat.Model;
using System.Collections.Generic;
namespace Stat.web {
    public class cpjs : System.Web.UI.Page {
        protected Literal ltrContent;

        private ICompany company = CacheFatory.CreateCompany();

        protected void Page_Load(object sender, EventArgs e) {
            if (!IsPostBack) {
                this.Get();
            }
        }
        protected void Get() {
            IList<Stat.Model.Company> li = company.Get();
            // An empty list leaves the literal unset, and entries after the first are ignored.
            if (li.Count > 0) {
                ltrContent.Text = li[0].Product;
            }
        }
    }
}
