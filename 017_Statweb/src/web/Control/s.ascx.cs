/*
 * Header user control. It sets WebLogo from the cached config for the markup to use, and fills
 * AD_top with an image ad. The ad comes from the cached ad source with arguments 4, 2 and 0, and
 * FrendLink.GetImg renders it with 125 and 46.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Plugin;
using Stat.Cache;

namespace web.Control
{
    public partial class Head2 : System.Web.UI.UserControl
    {
        protected string WebLogo;
        IConfig config = CacheFatory.CreateConfig();
        IAd ad = CacheFatory.CreateAd();
        protected void Page_Load(object sender, EventArgs e)
        {
            WebLogo = config.WebLogo();
            AD_top.Text=Stat.Html.FrendLink.GetImg(ad.GetImg(4,2,0),125,46);
        }

    }
}
