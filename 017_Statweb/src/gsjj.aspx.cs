/*
 * On the first request, shows the About text of the first company record, read through the cache
 * layer, in a literal. With no records the literal stays empty.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Stat.Cache;
namespace Stat.web
{
    public class gsjj : System.Web.UI.Page
    {
        protected Literal ltrContent;
        ICompany company = CacheFatory.CreateCompany();
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Get();
            }
        }
        protected void Get()
        {
            IList<Stat.Model.Company> list = company.Get();
            if (list.Count > 0)
            {
                ltrContent.Text = list[0].About;
            }
        }
    }
}
