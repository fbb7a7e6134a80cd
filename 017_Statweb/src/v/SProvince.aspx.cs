/*
 * Country and province report for one site over the base page's date range. On the first load it
 * fills a stat model and fetches the per-region items once. Show then passes that same list to a
 * map of China and to an HTML item list. Both literals are flushed right after being set.
 */
using System;

namespace Stat.web.v
{
    /// <summary>
    /// 国家、省份分析
    /// </summary>
    public class SProvince : Stat.Html.ReportPage
    {
        protected System.Web.UI.WebControls.Literal LtrRp_Province;
        protected System.Web.UI.WebControls.Literal LtrProvinceList;

        //站点对象
        protected Stat.Model.StatInfo statModel = new Stat.Model.StatInfo();

        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = Webid;

            Stat.Model.WebSites website = Website;
            // If the site is missing, a message is written and the response ended; this check runs
            // before the postback test.
            if (website!=null)
            {
                this.Page.Title = "国家/地区 " + website.WebName;
                statModel.GatherID = website.GatherServerID;
                // On postback no query runs and Show is not called.
                if (!IsPostBack)
                {
                    statModel.StartTime =  StartTime;
                    statModel.EndTime =  EndTime;
                    Show();
                }
            }
            else
            {
                Response.Write("该站点不存在！");
                Response.End();
            }
        }
        //显示统计
        protected void Show()
        {
            System.Collections.Generic.List<Stat.Model.StatItem> slist = Stat.BLL.ViewProvince.Get(statModel);
            ShowReport(slist);//显示图表统计
            ShowHtml(slist);
        }
        protected void ShowHtml(System.Collections.Generic.List<Stat.Model.StatItem> list)
        {
            LtrProvinceList.Text = Stat.Html.ItemList.Get(list, statModel.WebID, "国家/省份", "pv", statModel.StartTime.ToShortDateString(), statModel.EndTime.ToShortDateString());
            Response.Flush();
        }
        /// <summary>
        /// 显示图表统计
        /// </summary>
        /// <param name="list"></param>
        protected void ShowReport(System.Collections.Generic.List<Stat.Model.StatItem> list)
        {
            
            //国家统计
            string XML_Text = Stat.Report.Map_China.GetXML(Stat.BLL.ViewProvince.GetChina(list));
            // The China subset of the list is turned into map XML and embedded at a fixed 780 by
            // 400 size under the id MapChina.
            LtrRp_Province.Text = Stat.BLL.StatMaps.RenderMap("../MapsCharts/FCMap_China2.swf", "", XML_Text, "MapChina", "780", "400", false, false);
            Response.Flush();
        }
    }
}
