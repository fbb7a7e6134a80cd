/*
 * Search-engine report for one site. The load handler copies the site and date range from
 * ReportPage into statModel. Show then loads the engine rows once and renders both a 3D pie chart
 * and an HTML list from them. An unknown site gets a message and the response ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Stat.web.v
{
    public class SEngine : Stat.Html.ReportPage
    {
        protected Literal LtrRp_Engine;
        protected Literal LtrEngineList;
        protected GridView GridView1;
        protected Stat.Model.StatInfo statModel = new Stat.Model.StatInfo();
        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = Webid;
            var website = this.Website;
            if (website.WebId > 0)
            {
                this.Page.Title = "搜索引擎分析 " + website.WebName;
                statModel.GatherID = website.GatherServerID;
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
        protected void Show()
        {
            var dt = Stat.BLL.ViewEngine.GetList(statModel);
            ShowReport(dt);
            ShowHtml(dt);
        }
        protected void ShowHtml(IList<Stat.Model.StatItem> dt)
        {
            LtrEngineList.Text = Stat.Html.Engine.Get(dt, statModel.WebID, statModel.StartTime.ToShortDateString(), statModel.EndTime.ToShortDateString());
            Response.Flush();
        }

        protected void ShowReport(IList<Stat.Model.StatItem> dt)
        {
            IList<Stat.Model.StatItem> list = dt;
            string caption = "搜索引擎";
            // The chart subtitle uses long dates and ends on the day before EndTime. The list
            // receives StartTime and EndTime unchanged, as short dates.
            string xml = Stat.Report.Rp_3_Pie3D.GetXML_Engine(list,
                caption, "(" + statModel.StartTime.ToLongDateString() + "--" + statModel.EndTime.AddDays(-1).ToLongDateString() + ")", 0, "PV");
            LtrRp_Engine.Text = Stat.BLL.StatCharts.RenderChart("../StatCharts/Pie3D.swf", "", xml, "chartEngine", "99", "300", false, false);
            Response.Flush();
        }

    }
}
