/*
 * Fills its literal with ad 4 from the cached ad source on every load, whatever the URL.
 */
using System;
namespace Stat.web.v
{
    public partial class BotAD_All : System.Web.UI.UserControl
    {
        private Stat.Cache.IAd ad = Stat.Cache.CacheFatory.CreateAd();
        protected System.Web.UI.WebControls.Literal ltr_AD_Bot;
        protected void Page_Load(object sender, EventArgs e)
        {
            ltr_AD_Bot.Text = ad.GetAD(4);
        }
    }
}
