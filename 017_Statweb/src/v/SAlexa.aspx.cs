/*
 * Alexa toolbar report for one site over the base page's date range. Page_Load copies the site,
 * the gatherer and the dates into statModel, or writes a message and ends the response when no
 * site is found. Show turns the raw view data into items through Alexa.Get and feeds the same list
 * to a 3D pie chart and to an item table. Each part is flushed as soon as it is ready.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Stat.Items;
using Stat.Model;
using Stat.BLL;
using Stat.Plugin;
using Stat.Report;
using System.Collections.Generic;
using Stat.Security;
using Stat.Html;

namespace Stat.web.v
{
    public partial class SAlexa : ReportPage
    {
        #region 变量定义
        protected StatInfo statModel = new StatInfo();
        #endregion

        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = Webid;
            Stat.Model.WebSites webmodel = base.Website;

            if (webmodel != null)
            {
                this.Page.Title = "Alexa安装情况 " + webmodel.WebName;
                statModel.GatherID = webmodel.GatherServerID;
                statModel.StartTime = base.StartTime;
                statModel.EndTime = base.EndTime;

                Show();
            }
            else
            {
                Response.Write("该站点不存在！");
                Response.End();
            }

        }
        #endregion        

        #region 页面显示
        protected void Show()
        {
            // ViewAlexa.Get fetches the raw records and Alexa.Get shapes them into items; the
            // chart and the table share this one list.
            List<StatItem> list = Alexa.Get(ViewAlexa.Get(statModel));
            ShowReport(list);
            ShowHtml(list);
        }
        #endregion

        #region 列表
        protected void ShowHtml(List<StatItem> list)
        {
            // Passes the site id, a label, the key "ax" and the short dates to the shared
            // item-list renderer.
            LtrAlexaList.Text = ItemList.Get(list, statModel.WebID, "Alexa插件安装", "ax", statModel.StartTime.ToShortDateString(), statModel.EndTime.ToShortDateString());
            Response.Flush();
        }
        #endregion

        #region 报表
        protected void ShowReport(List<StatItem> list)
        {
            // The chart subtitle shows the date range in long form, in parentheses.
            string xml = Rp_3_Pie3D.GetXML(list, "Alexa插件安装情况", "(" + statModel.StartTime.ToLongDateString() + "--" + statModel.EndTime.ToLongDateString() + ")", 0, "PV");
            // Renders the pie XML through the Pie3D.swf chart, at width "99" and height "300".
            LtrRp_Alexa.Text = StatCharts.RenderChart("../StatCharts/Pie3D.swf", "", xml, "chartBrows", "99", "300", false, false);
            Response.Flush();
        }
        #endregion
    }
}
