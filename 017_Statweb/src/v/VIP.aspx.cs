/*
 * IP visit report for one site. The page index and start date come from the base ReportPage, and
 * the window is fixed at one day. The visit list is rendered as HTML, and a pager is added when
 * there are more rows than one page holds.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Stat.Cache;
using Stat.Model;
using Stat.Html;
using Stat.BLL;
using JPageIndex;
using Stat.Plugin;

namespace Stat.web.v
{
    public partial class vIP : Stat.Html.ReportPage
    {
        #region 私有参数
        protected StatInfo statModel = new Stat.Model.StatInfo();
        /// <summary>
        /// Constructed with 100, and its PageSize is the value Show compares against the row count.
        /// </summary>
        PageInfo pageModel = new PageInfo(100);
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            statModel.WebID = this.Webid;
            Stat.Model.WebSites site = Website;
            if (site != null)
            {
                this.Page.Title = "访问 IP 分析 " + site.WebName;
                statModel.GatherID = site.GatherServerID;
                //3.获取分页数
                pageModel.PageIndex = PageIndex;
                statModel.StartTime = StartTime;
                // The end time is always the start plus one day, so the report covers a single day
                // whatever end date the base page holds.
                statModel.EndTime = statModel.StartTime.AddDays(1);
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
            //5.获取显示模型
            List<StatItem> list = Stat.BLL.ViewIP.Get(statModel);
            string htmlList = Stat.Html.ViewIP.GetList(list, statModel.WebID, pageModel.PageIndex, pageModel.PageSize, statModel.StartTime.ToShortDateString(), statModel.EndTime.ToShortDateString());
            LtrVIPList.Text = htmlList;
            Response.Flush();
            // The pager appears only when the full list exceeds PageSize: with a size of 100, 150
            // rows get a pager and 100 rows do not.
            if (list.Count > pageModel.PageSize)
            {
                // The pager links carry the site id and both dates, so every page repeats the same
                // query.
                string strUrl = "wid=" + statModel.WebID + "&st=" + statModel.StartTime.ToShortDateString() + "&et=" + statModel.EndTime.ToShortDateString();
                LtrvIPPageIndex.Text = GetIndex.Get(list.Count, pageModel.PageIndex, pageModel.PageSize, strUrl, 1, 0, 1, 6);
                Response.Flush();
            }
        }



    }
}
