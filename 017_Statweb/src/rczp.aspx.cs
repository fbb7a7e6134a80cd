/*
 * Shows the advertisement text of the first company returned by the cached company source, loaded
 * only on the first GET.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Stat.Cache;

namespace Stat.web
{
    public partial class rczp : System.Web.UI.Page
    {
        #region 数据对象
        private ICompany company = CacheFatory.CreateCompany();
        #endregion

        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Get();
            }
        }
        #endregion

        #region 获取广告内容
        /// <summary>
        /// 获取广告内容
        /// </summary>
        protected void Get()
        {
            System.Collections.Generic.IList<Stat.Model.Company> companys = company.Get();

            // Only the first company's Advertise text is used; an empty list leaves the literal
            // unchanged.
            if (companys.Count > 0)
            {
                ltrContent.Text = companys[0].Advertise;
            }
        }
        #endregion


    }
}
