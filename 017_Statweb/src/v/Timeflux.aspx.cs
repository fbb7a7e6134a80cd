/*
 * Shows visits over time for one site. First comes a daily list, paged 31 days per page, with a
 * pager placed above and below. A daily chart for the current page is drawn when the range spans
 * more than four days. A 24-hour chart and table are built from the hourly query, shifted by a
 * postpone day count read from the config cache. Each section is flushed once built, so it reaches
 * the browser before later queries run.
 */
using System;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

namespace Stat.web.v
{
    public class STimeflux : Stat.Html.ReportPage
    {        
        protected System.Web.UI.WebControls.Literal LtrRp_Day;
        protected System.Web.UI.WebControls.Literal LtrDayRp_PageIndex;
        protected System.Web.UI.WebControls.Literal LtrDayList;
        protected System.Web.UI.WebControls.Literal LtrDayPageIndex;
        protected System.Web.UI.WebControls.Literal LtrRp_Hour;
        protected System.Web.UI.WebControls.Literal LtrHourList;

        //站点对象
        protected Stat.Model.StatInfo statModel = new Stat.Model.StatInfo();
        //缓存接口
        Stat.Cache.IConfig config = Stat.Cache.CacheFatory.CreateConfig();
        //分页对象
        Stat.Model.PageInfo pageModel = new Stat.Model.PageInfo(31);

        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = Webid;

            Stat.Model.WebSites website = Website;
            if (website.WebId > 0)
            {
                this.Page.Title = "时段分析 " + website.WebName;
                statModel.GatherID = website.GatherServerID;

                pageModel.PageIndex = PageIndex;
                statModel.StartTime = StartTime;
                statModel.EndTime = EndTime;
            
                Show();
            }
            else
            {
                Response.Write("该站点不存在！");
                Response.End();
            }
        }
        /// <summary>
        /// 显示时段统计
        /// </summary>
        protected void Show()
        {
            //获取列表
            System.Collections.Generic.List<Stat.Model.ViewDay> dayList = Stat.BLL.ViewDay.Get(statModel  );

            //初始化列表样式
            LtrDayList.Text = Stat.Html.DayList.Get(dayList, pageModel.PageIndex, pageModel.PageSize, statModel.WebID);
            Response.Flush();

            // With a single day row there is nothing to page.
            if (dayList.Count > 1)
            {
                //列表分页样式
                string url = "wid=" + statModel.WebID + "&st=" + statModel.StartTime.ToString("yyyy-MM-dd") + "&et=" + statModel.EndTime.AddDays(-1).ToString("yyyy-MM-dd");
                // The day count of the range, rounded to a whole number, is passed as the record
                // total. For example, 62 days at 31 per page gives two pages.
                int PageCount = Convert.ToInt32((statModel.EndTime.Subtract(statModel.StartTime)).TotalDays);
                LtrDayPageIndex.Text = LtrDayRp_PageIndex.Text = JPageIndex.GetIndex.Get(PageCount, pageModel.PageIndex, pageModel.PageSize, url, 1, 0, 1, 7);
                Response.Flush();
            }

            //每日访问图表
            if ((statModel.EndTime.Subtract(statModel.StartTime)).TotalDays > 4)
            {
                //每日访问图表时间过滤
                DateTime startTime = statModel.StartTime;
                // Page 2 at 31 per page starts 31 days after StartTime; the start is then capped
                // at EndTime.
                startTime = startTime.AddDays((pageModel.PageIndex - 1) * pageModel.PageSize);
                startTime = startTime > statModel.EndTime ? statModel.EndTime : startTime;
                // The page covers PageSize days inclusive, so start plus 30 days, capped at
                // EndTime. These dates only build the chart caption; the chart itself receives the
                // page index and size.
                DateTime endTime = startTime.AddDays(pageModel.PageSize - 1);
                endTime = endTime > statModel.EndTime ? statModel.EndTime : endTime;

                string Dates = "(" + startTime.ToLongDateString() + "---" + endTime.ToLongDateString() + ")";
                string XML_Text = Stat.Report.Rp_3_Combi2DDY.GetXML_vDay(dayList, "日访问分布图表", Dates, "P V", "U V", "PV", "UV", 0, pageModel.PageIndex, pageModel.PageSize);
                LtrRp_Day.Text = Stat.BLL.StatCharts.RenderChart("../StatCharts/MSCombiDY2D.swf", "", XML_Text, "chartDay", "99", "280", false, false);
                Response.Flush();
            }


            ShowHour();
        }

        private void ShowHour()
        {
            // The postpone day count comes from the config cache and is handed to the hourly
            // query.
            int day = config.GetStatHourPostpone();
            System.Collections.Generic.List<Stat.Model.ViewDay> hourList = Stat.BLL.ViewHour.Get24Hour(statModel,day);

            string Dates = "(" + statModel.StartTime.ToShortDateString() + "- -" + statModel.EndTime.ToShortDateString() + ")";
            string XML_Text = Stat.Report.Rp_3_MSLine.GetXML_vHour(hourList, "24小时访问分布图", Dates, 0);
            LtrRp_Hour.Text = Stat.BLL.StatCharts.RenderChart("../StatCharts/MSLine.swf", "", XML_Text, "chartHour", "99", "280", false, false);
            Response.Flush();

            // The table uses the same hourly list as the chart.
            LtrHourList.Text = Stat.Html.HourList.Get(hourList);
            Response.Flush();
        }
    }
  

}
