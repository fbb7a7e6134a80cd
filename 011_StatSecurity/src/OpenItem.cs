/*
 * Defines the per-site report menu in the same table layout as Menu and renders it as
 * website_power checkboxes. The two-digit codes it produces are what a site's OpenItem list
 * stores, and Security.CheckReportPower rebuilds this table to map a requested page name back to
 * its code, so each entry's position is part of the stored permission format.
 */
using System;
using System.Text;

namespace Stat.Security
{
    /// <summary>
    /// This power is client power item;
    /// </summary>
    class OpenItem
    {
        public String[,,] PowerItem()
        {
            // Ten groups by nine slots: [g,0,0] is the group title, [g,j,0] the label of item j
            // and [g,0,j] its page, for j from 1 to 8. Group 5 uses all eight item slots, the most
            // any group holds.
            string[,,] powerItem = new String[10, 9, 9];

            #region Default Client Report Item
            // Group 0 has one item whose label repeats the group title; its page Main.aspx gets
            // code 01.
            powerItem[0, 0, 0] = "统计概况";
            powerItem[0, 1, 0] = "统计概况";
            powerItem[0, 0, 1] = "Main.aspx";

            powerItem[1, 0, 0] = "时段分析";
            powerItem[1, 1, 0] = "每日分析";
            powerItem[1, 0, 1] = "Timeflux.aspx";
            powerItem[1, 2, 0] = "小时分析";
            powerItem[1, 0, 2] = "Hour.aspx";

            powerItem[2, 0, 0] = "在线情况";
            powerItem[2, 1, 0] = "当前在线";
            powerItem[2, 0, 1] = "Online.aspx";
            powerItem[2, 2, 0] = "最近来路";
            powerItem[2, 0, 2] = "Referer.aspx";
            powerItem[2, 3, 0] = "停留页面";
            powerItem[2, 0, 3] = "StayPage.aspx";

            powerItem[3, 0, 0] = "搜索引擎";
            powerItem[3, 1, 0] = "搜索引擎";
            powerItem[3, 0, 1] = "Engine.aspx";
            powerItem[3, 2, 0] = "关键字";
            powerItem[3, 0, 2] = "Keyword.aspx";
            powerItem[3, 3, 0] = "搜索详细";
            powerItem[3, 0, 3] = "EngineList.aspx";

            powerItem[4, 0, 0] = "来路分析";
            powerItem[4, 1, 0] = "来路域名";
            powerItem[4, 0, 1] = "Rdomain.aspx";
            powerItem[4, 2, 0] = "来路页面";
            powerItem[4, 0, 2] = "Rpage.aspx";
            powerItem[4, 3, 0] = "来路分类";
            powerItem[4, 0, 3] = "Rclass.aspx";

            powerItem[5, 0, 0] = "访客详情";
            powerItem[5, 1, 0] = "浏览器";
            powerItem[5, 0, 1] = "Browser.aspx";
            powerItem[5, 2, 0] = "操作系统";
            powerItem[5, 0, 2] = "System.aspx";
            powerItem[5, 3, 0] = "分辨率";
            powerItem[5, 0, 3] = "Resolve.aspx";
            powerItem[5, 4, 0] = "用户语言";
            powerItem[5, 0, 4] = "Language.aspx";
            powerItem[5, 5, 0] = "颜色质量";
            powerItem[5, 0, 5] = "ColorDepth.aspx";
            powerItem[5, 6, 0] = "网络接入商";
            powerItem[5, 0, 6] = "Tele.aspx";
            powerItem[5, 7, 0] = "国家/省份";
            powerItem[5, 0, 7] = "Province.aspx";
            powerItem[5, 8, 0] = "用户IP";
            powerItem[5, 0, 8] = "vIP.aspx";

            powerItem[6, 0, 0] = "用户忠诚度分析";
            powerItem[6, 1, 0] = "访客回头率";
            powerItem[6, 0, 1] = "Returnuser.aspx";

            powerItem[7, 0, 0] = "访问明细";
            powerItem[7, 1, 0] = "受访排行";
            powerItem[7, 0, 1] = "Vtop.aspx";
            powerItem[7, 2, 0] = "受访页面";
            powerItem[7, 0, 2] = "Vpage.aspx";
            powerItem[7, 3, 0] = "网站入口";
            powerItem[7, 0, 3] = "Ventrance.aspx";
            powerItem[7, 4, 0] = "网站出口";
            powerItem[7, 0, 4] = "Vexit.aspx";

            powerItem[8, 0, 0] = "插件及其他";
            powerItem[8, 1, 0] = "Alexa";
            powerItem[8, 0, 1] = "Alexa.aspx";
            powerItem[8, 2, 0] = "JavaApplets";
            powerItem[8, 0, 2] = "JavaApplets.aspx";
            powerItem[8, 3, 0] = ".Net Framework";
            powerItem[8, 0, 3] = "ClrVersion.aspx";

            #endregion

            #region 栏目分析
            // Group 9 gives codes 91 and 92; with ten groups the group index still fits in one
            // digit, keeping every code two characters long.
            powerItem[9, 0, 0] = "栏目内容";
            powerItem[9, 1, 0] = "栏目分析";
            powerItem[9, 0, 1] = "Column.Aspx";
            powerItem[9, 2, 0] = "内容分析";
            powerItem[9, 0, 2] = "Content.Aspx";
            #endregion

            return powerItem;
        }


        public string GetWebsitePowerList(string website_power)
        {
            string[,,] powerItem = this.PowerItem();
            // Comma-wrapping makes the search match whole codes only, e.g. ",51,58," contains
            // ",58," but a search for ",5," finds nothing.
            website_power = "," + website_power + ",";
            System.Text.StringBuilder html = new System.Text.StringBuilder();
            html.Append("<table width='98%' cellpadding=\"5\" cellspacing=\"0\" border=\"0\">");

            for (int i = 0; i < powerItem.GetLength(0); i++)
            {
                html.Append("<tr><td height=25 class=forumRowHighlight colspan=2 align=left><strong>" + powerItem[i, 0, 0] + "</strong></td></tr>");

                html.Append("<tr><td height=20 class=forumrow colspan=2 align=left>");

                // Reads labels from index 1 and stops at the first null, so slot 0 (the title) is
                // never rendered as a checkbox.
                for (int j = 1; j < powerItem.GetLength(1); j++)
                {
                    if (powerItem[i, j, 0] == null)
                    {
                        break;
                    }

                    html.Append("&nbsp;&nbsp;&nbsp;&nbsp;<input type=checkbox class='checkbox' name=\"website_power\" value=\"" + i.ToString() + j.ToString() + "\"");

                    // Existing permissions become pre-checked boxes; an empty website_power
                    // becomes ",," and checks nothing.
                    if (website_power.IndexOf("," + i.ToString() + j.ToString() + ",") > -1)
                    {
                        html.Append(" checked");
                    }

                    // The visible text repeats the code before the label, e.g. "12." followed by
                    // the label of group 1 item 2.
                    html.Append(">" + i.ToString() + j.ToString() + "." + powerItem[i, j, 0]);

                    // Group 5 has eight items, so codes 51 to 55 sit on the first line and 56 to
                    // 58 on the next.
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
