/*
 * Fills its literal on every load with the text returned by ad.GetAD(2) from the cache-layer ad
 * provider.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Cache;

namespace Stat.web.v {
    public class Ad_Txt : System.Web.UI.UserControl {
        protected Literal ltr_AD_Txt;

        private IAd ad = CacheFatory.CreateAd();
        protected void Page_Load(object sender, EventArgs e) {
            ltr_AD_Txt.Text = ad.GetAD(2);
        }
    }
}
