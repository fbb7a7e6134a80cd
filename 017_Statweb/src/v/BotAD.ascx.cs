/*
 * User control that fills its literal with the cached advertisement markup for the HomeBottomLogo
 * ad type on every load, including postbacks.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Stat.web.v
{
    /// <summary>
    /// 内容底部广告
    /// </summary>
    public class BotAD : System.Web.UI.UserControl
    {
        protected System.Web.UI.WebControls.Literal ltr_AD_Bot;

        Stat.Cache.IAd ad = Stat.Cache.CacheFatory.CreateAd();

        protected void Page_Load(object sender, EventArgs e)
        {
            ltr_AD_Bot.Text = ad.GetAD((int)AdType.HomeBottomLogo);
        }
    }
}
