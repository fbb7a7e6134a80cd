/*
 * Navigation panel for the site report pages. It reads "wid" from the query and fills the Panel
 * model with a link to each report page, each link carrying that id. The time-flux links also
 * carry st and et values as short date strings in the server's current culture. They cover today,
 * yesterday, the seven days before today, thirty days up to and including today, and the current
 * month. ContentStat takes the string from GetContentNav.
 */
using System;
namespace Stat.web.v
{
    public partial class Panel : System.Web.UI.UserControl
    {
        private Stat.Cache.IAd ad = Stat.Cache.CacheFatory.CreateAd();
        protected Stat.Model.Panel model = new Stat.Model.Panel();
        private Stat.Cache.IWebSite myWebsite = Stat.Cache.CacheFatory.CreateWebSite();
        protected int webid;
        protected string ContentStat;
        protected System.Web.UI.WebControls.Literal ltr_AD_Panel;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The month runs from the 1st up to the 1st of next month, so on any day in March
            // firstday is March 1 and lastTime is April 1.
            DateTime dt = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            string firstday = dt.ToShortDateString();
            DateTime lastTime = dt.AddMonths(1);
            // Each link below embeds this value unchanged.
            webid = Stat.Plugin.Common.Rq_Int("wid");

            model.ProbablyUrl = "Main.aspx?wid=" + webid;
            // Today runs from today's date to tomorrow's; on the 10th that is st = 10th and et =
            // 11th.
            model.TdTimePara = "Timeflux.aspx?wid=" + webid + "&st=" + DateTime.Now.ToShortDateString() + "&et=" + DateTime.Now.AddDays(1).ToShortDateString();
            // Yesterday runs from the 9th to the 10th when today is the 10th.
            model.YdTimePara = "Timeflux.aspx?wid=" + webid + "&st=" + DateTime.Now.AddDays(-1).ToShortDateString() + "&et=" + DateTime.Now.ToShortDateString();
            // Seven days end at today without including it: on the 10th, st = 3rd and et = 10th.
            model.N7dTimePara = "Timeflux.aspx?wid=" + webid + "&st=" + DateTime.Now.AddDays(-7).ToShortDateString() + "&et=" + DateTime.Now.ToShortDateString();
            // Going back 29 days and ending tomorrow covers 30 days including today: on the 30th,
            // st = 1st and et = 31st.
            model.N30dTimePara = "Timeflux.aspx?wid=" + webid + "&st=" + DateTime.Now.AddDays(-29).ToShortDateString() + "&et=" + DateTime.Now.AddDays(1).ToShortDateString();
            model.MdTimePara = "Timeflux.aspx?wid=" + webid + "&st=" + firstday + "&et=" + lastTime.ToShortDateString();

            model.Hour = "Hour.Aspx?wid=" + webid;
            model.Online = "Online.aspx?wid=" + webid;
            model.OnlinePage = "StayPage.aspx?wid=" + webid;

            model.NReferer = "Referer.aspx?wid=" + webid;
            model.Engine = "Engine.aspx?wid=" + webid;
            model.Keyword = "Keyword.aspx?wid=" + webid;
            model.EngineList = "EngineList.aspx?wid=" + webid;
            model.Domain = "Rdomain.aspx?wid=" + webid;
            model.RPage = "Rpage.aspx?wid=" + webid;
            model.TReferer = "Rclass.aspx?wid=" + webid;

            model.Brows = "Browser.Aspx?wid=" + webid;
            model.System = "System.Aspx?wid=" + webid;
            model.Resolve = "Resolve.Aspx?wid=" + webid;
            model.Tele = "Tele.Aspx?wid=" + webid;
            model.Province = "Province.Aspx?wid=" + webid;
            model.Lang = "Language.Aspx?wid=" + webid;
            model.ColorDepth = "ColorDepth.Aspx?wid=" + webid;
            model.UserIP = "Vip.Aspx?wid=" + webid;
            model.Returnuser = "Returnuser.aspx?wid=" + webid;

            model.Alexa = "Alexa.aspx?wid=" + webid;
            model.JavaApplet = "JavaApplets.aspx?wid=" + webid;
            model.ClrVersion = "ClrVersion.aspx?wid=" + webid;

            model.PvTop = "Vtop.aspx?wid=" + webid;
            model.Vpage = "Vpage.aspx?wid=" + webid;
            model.IPStat = "IPStat.aspx?wid=" + webid;
            model.UVStat = "UVStat.aspx?wid=" + webid;
            model.Enter = "Ventrance.aspx?wid=" + webid;
            model.Exit = "Vexit.aspx?wid=" + webid;

            // GetContentNav returns string.Empty, so ContentStat is empty.
            ContentStat = GetContentNav();
            GetAd();
        }
        private void GetAd()
        {

        }

        private string GetContentNav()
        {
            return string.Empty;
        }
    }
}
