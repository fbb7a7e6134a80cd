/*
 * Shows a site's activity over the last 20 minutes, with the pages where visitors are staying now.
 * Page_Load takes the page index from ReportPage, reads the pUrl and ip filters from the query
 * string, sets the window and calls Show. Show charts the online activity, keeps the PV, IP and UV
 * totals from the first item, and then renders the stay-page table with paging. Output is flushed
 * after each part.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Stat.Model;
using Stat.BLL;
using Stat.Plugin;
using Stat.Report;
using Stat.Items;
using System.Collections.Generic;
using Stat.Security;
using Stat.Html;
using System.Data.SqlClient;
using Stat.Cache;

namespace Stat.web.v
{
    public partial class SOnLinePage : ReportPage
    {
        #region 变量定义
        protected StatInfo statModel = new StatInfo();
        PageInfo pageModel = new PageInfo(50);
        protected long totaliPV;
        protected long totaliIP;
        protected long totaliUV;
        #endregion

        #region 页面加载
        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = Webid;
            Stat.Model.WebSites webmodel = base.Website;
            // A site id of 0 or less means no site; a message is written and the response ends.
            if ((webmodel.WebId) > 0)
            {
                this.Page.Title = "当前停留页面 " + webmodel.WebName;
                statModel.GatherID = webmodel.GatherServerID;
                this.pageModel.PageIndex = base.PageIndex;
                // Optional filters: the current page URL ("pUrl") and the visitor IP ("ip").
                statModel.CurrentUrl = Common.Rq("pUrl");
                statModel.IP = Common.Rq("ip");
                // A fixed 20-minute window ending now.
                statModel.StartTime = System.DateTime.Now.AddMinutes(-20);
                statModel.EndTime = System.DateTime.Now;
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
            List<StatItem> list = ViewOnLine.Get(statModel);
            string xml = Rp_3_MSLine.GetXML_OnLine(list, "当前用户活动情况", "",0);
            LtrRp_Online.Text = StatCharts.RenderChart("../StatCharts/MSLine.swf", "", xml, "chartOnline", "99", "220", false, false);
            Response.Flush();            
            // The totals come from the first item of the online list.
            totaliPV = list[0].PvCount;
            totaliIP = list[0].IpCount;
            totaliUV = list[0].UvCount;
            DataTable viewsplist = ViewOnLine.GetStayPage(statModel);
            // The DataTable is passed whole, with the page index and size, so OnPage.Get selects
            // the visible rows.
            LtrOnPageList.Text = OnPage.Get(viewsplist, statModel.WebID, pageModel.PageIndex, pageModel.PageSize);
            Response.Flush();

            
            // No pager is rendered when the table is null or empty.
            if (viewsplist != null && viewsplist.Rows.Count > 0)
            {
                // Keeps the site and the encoded ip and pUrl filters in every pager link.
                string url = "wid=" + statModel.WebID + "&ip=" + HttpUtility.UrlEncode(statModel.IP) + "&pUrl=" + HttpUtility.UrlEncode(statModel.CurrentUrl);
                LtrOnPagePageIndex.Text = JPageIndex.GetIndex.Get(viewsplist.Rows.Count, pageModel.PageIndex, pageModel.PageSize, url, 1, 0, 1, 6);
                Response.Flush();
            }
        }
        #endregion       
    }
}
