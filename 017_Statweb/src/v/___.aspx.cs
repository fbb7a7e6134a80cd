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

            if (dayList.Count > 1)
            {
                //列表分页样式
                string url = "wid=" + statModel.WebID + "&st=" + statModel.StartTime.ToString("yyyy-MM-dd") + "&et=" + statModel.EndTime.AddDays(-1).ToString("yyyy-MM-dd");
                int PageCount = Convert.ToInt32((statModel.EndTime.Subtract(statModel.StartTime)).TotalDays);
                LtrDayPageIndex.Text = LtrDayRp_PageIndex.Text = JPageIndex.GetIndex.Get(PageCount, pageModel.PageIndex, pageModel.PageSize, url, 1, 0, 1, 7);
                Response.Flush();
            }

            //每日访问图表
            if ((statModel.EndTime.Subtract(statModel.StartTime)).TotalDays > 4)
            {
                //每日访问图表时间过滤
                DateTime startTime = statModel.StartTime;
                startTime = startTime.AddDays((pageModel.PageIndex - 1) * pageModel.PageSize);
                startTime = startTime > statModel.EndTime ? statModel.EndTime : startTime;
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
            int day = config.GetStatHourPostpone();
            System.Collections.Generic.List<Stat.Model.ViewDay> hourList = Stat.BLL.ViewHour.Get24Hour(statModel,day);

            string Dates = "(" + statModel.StartTime.ToShortDateString() + "- -" + statModel.EndTime.ToShortDateString() + ")";
            string XML_Text = Stat.Report.Rp_3_MSLine.GetXML_vHour(hourList, "24小时访问分布图", Dates, 0);
            LtrRp_Hour.Text = Stat.BLL.StatCharts.RenderChart("../StatCharts/MSLine.swf", "", XML_Text, "chartHour", "99", "280", false, false);
            Response.Flush();

            LtrHourList.Text = Stat.Html.HourList.Get(hourList);
            Response.Flush();
        }
    }
    /// <summary>
    /// 系统
    /// </summary>
    public class SSystem : Stat.Html.ReportPage
    {
        protected System.Web.UI.WebControls.Literal LtrRp_System;
        protected System.Web.UI.WebControls.Literal LtrSystemList;

        protected Stat.Model.StatInfo statModel = new Stat.Model.StatInfo();
      
        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = Webid;

            Stat.Model.WebSites website = Website;
            if (website.WebId > 0)
            {
                this.Page.Title = "操作系统类型 " + website.WebName;
                statModel.GatherID = website.GatherServerID;

                statModel.StartTime = StartTime;
                statModel.EndTime = EndTime ;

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
            System.Collections.Generic.List<Stat.Model.StatItem> slist = Stat.Items.OperatingSystem.Get(Stat.BLL.ViewSystem.Get(statModel));
            ShowReport(slist);//显示图表统计
            ShowHtml(slist);
        }
        protected void ShowHtml(System.Collections.Generic.List<Stat.Model.StatItem> list)
        {
            LtrSystemList.Text = Stat.Html.ItemList.Get(list, statModel.WebID, "操作系统", "sys", statModel.StartTime.ToShortDateString(), statModel.EndTime.ToShortDateString());
            Response.Flush();
        }
        /// <summary>
        /// 显示图表统计
        /// </summary>
        /// <param name="list"></param>
        protected void ShowReport(System.Collections.Generic.List<Stat.Model.StatItem> list)
        {
            string Dates = "(" + statModel.StartTime.ToShortDateString() + "--" + statModel.EndTime.ToShortDateString() + ")";
            string XML_Text = Stat.Report.Rp_3_Pie3D.GetXML(list, "操作系统", Dates, 0, "PV");
            LtrRp_System.Text = Stat.BLL.StatCharts.RenderChart("../StatCharts/Pie3D.swf", "", XML_Text, "chartSystem", "99", "300", false, false);
            Response.Flush();
        }
    }

    /// <summary>
    ///  当前在线分析
    /// </summary>
    public class Online : Stat.Html.ReportPage
    {
        protected long totaliPV = 0;
        protected long totaliIP = 0;
        protected long totaliUV = 0;
        protected System.Web.UI.WebControls.Literal LtrRp_Online;
        protected System.Web.UI.WebControls.Literal LtrOnlineList;
        protected System.Web.UI.WebControls.Literal LtrOnLinePageIndex;
        protected Stat.Model.StatInfo statModel = new Stat.Model.StatInfo();
        Stat.Model.PageInfo pageModel = new Stat.Model.PageInfo(50);
        

        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = Webid;

            Stat.Model.WebSites website = Website;
            if (website.WebId > 0)
            {
                this.Page.Title = "当前在线 " + website.WebName;
                statModel.GatherID = website.GatherServerID;

                pageModel.PageIndex = PageIndex;
                statModel.IP = Stat.Plugin.Common.Rq("ip");

                statModel.StartTime = System.DateTime.Now.AddMinutes(-20);
                statModel.EndTime = System.DateTime.Now;

                Show();
            }
        }

        protected void Show()
        {

            //在线情况
            System.Collections.Generic.List<Stat.Model.StatItem> onlinelist = Stat.BLL.ViewOnLine.Get(statModel);
            string XML_Text = Stat.Report.Rp_3_MSLine.GetXML_OnLine(onlinelist, "当前用户活动情况", "", 0);
            LtrRp_Online.Text = Stat.BLL.StatCharts.RenderChart("../StatCharts/MSLine.swf", "", XML_Text, "chartOnline", "99", "220", false, false);
            Response.Flush();

            totaliPV = onlinelist[0].PvCount;
            totaliIP = onlinelist[0].IpCount;
            totaliUV = onlinelist[0].UvCount;

            System.Collections.Generic.IList<Stat.Model.Online> pagelist = Stat.Items.Area.Get(Stat.BLL.ViewOnLine.GetOnLineList(statModel,ref  pageModel));
            LtrOnlineList.Text = Stat.Html.OnLine.Get(pagelist, statModel.WebID, pageModel.PageIndex, pageModel.PageSize);
            Response.Flush();

            if (pagelist != null && pagelist.Count > 0)
            {
                string url = "wid=" + statModel.WebID + "&ip=" + HttpUtility.UrlEncode(statModel.IP);
                LtrOnLinePageIndex.Text = JPageIndex.GetIndex.Get(pagelist.Count, pageModel.PageIndex, pageModel.PageSize, url, 1, 0, 1, 6);
                Response.Flush();
            }
        }
        
    }

  

}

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
