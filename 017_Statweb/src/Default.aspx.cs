/*
 * Builds the home page. The title joins the configured site name and URL with a space, and each
 * Literal receives HTML that a Stat.Html helper produces from cached navigation or advertisement
 * data.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Cache;

namespace Stat.web
{
    public partial class Default : System.Web.UI.Page
    {
        protected IConfig config = CacheFatory.CreateConfig();
        private IAd ad = CacheFatory.CreateAd();
        private INavigate nav = CacheFatory.CreateNavigate();

        protected void Page_Load(object sender, EventArgs e)
        {
            //控制系统标题
            this.Page.Title = config.WebName() + " " + config.WebUrl();
            //控制导航
            ltrNav.Text = Stat.Html.Navigate.Get(nav.Get(7));
            //控制广告加载
            ltrFrendLinkImg.Text = Stat.Html.FrendLink.GetImg(ad.GetImg(9, 0), 60, 30);
            ltrFrendLinkTxt.Text = Stat.Html.FrendLink.GetText(ad.GetText(100, 0));
            ltrFlashNews.Text = Stat.Html.FrendLink.GetImg_Js(ad.GetImg_Play(4, 2, 1), 600, 240);
            // The footer is the configured footer text followed directly by the configured
            // statistics code, with no separator.
            ltrFoot.Text = config.WebFoot() + config.StatCode();
        }
    }
}
