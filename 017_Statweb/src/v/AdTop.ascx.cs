/*
 * Fills its literal with ad 3 only when the lower-cased request URL contains "/v/"; elsewhere the
 * literal stays empty.
 */
using System;
namespace Stat.web.v
{
    public partial class AdTop : System.Web.UI.UserControl
    {
        private Stat.Cache.IAd ad = Stat.Cache.CacheFatory.CreateAd();
        protected System.Web.UI.WebControls.Literal ltr_AD_Top;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (this.Page.Request.Url.ToString().ToLower().IndexOf("/v/") > -1)
            {
                ltr_AD_Top.Text = ad.GetAD(3);
            }
        }
    }
}
