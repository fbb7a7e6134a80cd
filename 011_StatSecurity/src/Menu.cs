/*
 * Defines the fixed admin menu as a three-dimensional string table and renders it as a grid of
 * permission checkboxes. Each item is identified by a two-digit code made from its group index and
 * item index, and Security.CheckMasterPower derives codes from this same table when matching a
 * page name, so moving an entry changes which stored codes grant which pages.
 */
using System;
using System.Text;

namespace Stat.Security
{
    /// <summary>
    /// 系统管理菜单项目
    /// </summary>
    class Menu
    {
        public String[,,] PowerItem()
        {
            // Layout: [g,0,0] is group g's title, [g,j,0] for j from 1 is item j's label, and
            // [g,0,j] holds that item's page name or several names joined by '|'. Unused slots
            // stay null and readers stop at the first null, so items within a group must be
            // contiguous from 1.
            string[,,] powerItem = new String[6, 8, 8];

            #region 系统配置
            powerItem[0, 0, 0] = "系统配置";
            powerItem[0, 1, 0] = "系统信息";
            powerItem[0, 0, 1] = "MWebConfig.Aspx";
            powerItem[0, 2, 0] = "公司信息";
            powerItem[0, 0, 2] = "MCompany.Aspx";
            powerItem[0, 3, 0] = "系统重启";
            powerItem[0, 0, 3] = "Reset.Aspx";
            powerItem[0, 4, 0] = "统计图标";
            powerItem[0, 0, 4] = "MStatLogo.Aspx";
            powerItem[0, 5, 0] = "邮件服务";
            powerItem[0, 0, 5] = "MStmp.Aspx";
            powerItem[0, 6, 0] = "网站导航";
            powerItem[0, 0, 6] = "Navigate.Aspx";
            powerItem[0, 7, 0] = "采集服务器";
            powerItem[0, 0, 7] = "GatherServer.aspx";
            #endregion

            #region 网站管理
            powerItem[1, 0, 0] = "网站管理";
            powerItem[1, 1, 0] = "站点列表";
            powerItem[1, 0, 1] = "MWebList.Aspx";
            powerItem[1, 2, 0] = "风云榜";
            powerItem[1, 0, 2] = "SitesRank.aspx";
            #endregion

            #region 账户管理
            powerItem[2, 0, 0] = "账户管理";
            powerItem[2, 1, 0] = "管理员管理";
            powerItem[2, 0, 1] = "Master.aspx";
            powerItem[2, 2, 0] = "用户管理";
            powerItem[2, 0, 2] = "MUserList.Aspx";
            #endregion

            #region 信息管理
            powerItem[3, 0, 0] = "信息管理";
            powerItem[3, 1, 0] = "网站公告";
            powerItem[3, 0, 1] = "MNotify.aspx";
            powerItem[3, 2, 0] = "新闻聚焦";
            powerItem[3, 0, 2] = "MNews.aspx";
            powerItem[3, 3, 0] = "用户反馈";
            powerItem[3, 0, 3] = "MMessage.aspx";
            #endregion

            #region 网站广告
            powerItem[4, 0, 0] = "网站广告";
            powerItem[4, 1, 0] = "广告管理";
            // One permission code (41) covers all four pages; the checker matches by substring, so
            // any of these page names resolves to this item.
            powerItem[4, 0, 1] = "MFrendLick.aspx|MSponsorLink.aspx|MAdImg.aspx|MAdCode.aspx";
            #endregion

            #region 技术员专区
            powerItem[5, 0, 0] = "技术员专区";
            powerItem[5, 1, 0] = "系统运行";
            powerItem[5, 0, 1] = "ShowAppRuned.aspx";
            powerItem[5, 2, 0] = "源数据";
            powerItem[5, 0, 2] = "ShowDatabase.aspx";
            powerItem[5, 3, 0] = "缓存数据";
            powerItem[5, 0, 3] = "ShowCache.aspx";
            powerItem[5, 4, 0] = "作业情况";
            powerItem[5, 0, 4] = "ShowTask.aspx";
            powerItem[5, 5, 0] = "程序报错";
            powerItem[5, 0, 5] = "ShowError.aspx";
            powerItem[5, 6, 0] = "升级参考";
            powerItem[5, 0, 6] = "ShowConsult.aspx";
            powerItem[5, 7, 0] = "活跃指数";
            powerItem[5, 0, 7] = " ShowActive.aspx";
            #endregion


            return powerItem;
        }

        public String GetMasterHtml(String admin_power)
        {
            string[,,] powerItem = this.PowerItem();
            // Wrapping in commas lets the later search match whole codes only: with "01,21" the
            // string becomes ",01,21," and the test for ",21," succeeds, while ",1," finds
            // nothing.
            admin_power = "," + admin_power + ",";
            System.Text.StringBuilder html = new System.Text.StringBuilder();
            html.Append("<table width='98%' cellpadding=\"5\" cellspacing=\"0\" border=\"0\">");

            for (int i = 0; i < powerItem.GetLength(0); i++)
            {
                html.Append("<tr><td height=25 class=forumRowHighlight colspan=2 align=left><strong>" + powerItem[i, 0, 0] + "</strong></td></tr>");

                html.Append("<tr><td height=20 class=forumrow colspan=2 align=left>");

                for (int j = 1; j < powerItem.GetLength(1); j++)
                {
                    if (powerItem[i, j, 0] == null)
                    {
                        break;
                    }

                    // The value is the group index followed by the item index, e.g. group 2 item 1
                    // gives "21"; both indexes are single digits because the table is 6 by 8.
                    html.Append("&nbsp;&nbsp;&nbsp;&nbsp;<input type=checkbox class='checkbox' name=\"admin_power\" value=\"" + i.ToString() + j.ToString() + "\"");

                    if (admin_power.IndexOf("," + i.ToString() + j.ToString() + ",") > -1)
                    {
                        html.Append(" checked");
                    }

                    html.Append(">" + i.ToString() + j.ToString() + "." + powerItem[i, j, 0]);

                    // Inserts spacing after the fifth item of a group, so groups 0 and 5 wrap onto
                    // a second line.
                    if (j % 5 == 0)
                    {
                        html.Append("<br><br>");
                    }
                }

                html.Append("</td></tr>");
            }

            html.Append("</table>");

            return html.ToString();

        }
    }
}
