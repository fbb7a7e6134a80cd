/*
 * On each load, fills the literal with the ad HTML for the RightLogo type, fetched from the ad
 * cache.
 */
using System;

namespace Stat.web.v
{
    /// <summary>
    /// 右侧广告
    /// </summary>
    public class ADmain2 : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Literal ltr_AD_Main2;

        protected void Page_Load(object sender, EventArgs e)
        {
            ltr_AD_Main2.Text = ad.GetAD((int)AdType.RightLogo);
        }

        Stat.Cache.IAd ad = Stat.Cache.CacheFatory.CreateAd();
    }
}
