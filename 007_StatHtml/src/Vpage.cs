/*
 * Renders a page of visit records as a series of small HTML tables, one per ViewClick. Each table
 * shows a running number, the IP, the visit time, the time spent, and the source and visited URLs.
 * Time spent is computed from the next record in the list, so that column depends on list order:
 * one visitor's clicks must be adjacent and in time order.
 */
using Stat.Model;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace Stat.Html
{
    public class Vpage
    {

        public static string Get(List<ViewClick> list, PageInfo page, int webid, string ip, DateTime t1, DateTime t2)

        {
            StringBuilder sb = new StringBuilder();
            if (list != null && list.Count > 0)
            {
                // This is the offset of the first record on this page, so numbering continues
                // across pages. PageIndex 3 with PageSize 20 gives 40, and the first row is
                // numbered 41.
                int tot = (page.PageIndex - 1) * page.PageSize;
                for (int i = 0; i < list.Count; i++)
                {
                    sb.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");
                    sb.Append(" <tr>");
                    sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"40\" align=\"left\"  height=\"25\"><strong>编号</strong></td>");
                    sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"120\" align=\"left\"><strong>I P</strong></td>");
                    sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"120\" align=\"left\" ><strong>访问时间</strong></td>");
                    sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"120\" align=\"left\" ><strong>停留时间</strong></td>");
                    sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"*\" align=\"left\" class=\"zdhh\"><strong>来源：<a href=\"" + Engine.GetHref(list[i].LastUrl) + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(list[i].LastUrl) + "</a></strong></td>");
                    sb.Append("  </tr>");

                    sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                    sb.Append(" <td align=\"left\" height=25>&nbsp;" + (tot + i + 1) + "</td>");

                    // When the caller already filters by an ip longer than seven characters, the
                    // IP is shown as plain text. Otherwise it links back to this page with the IP
                    // URL-encoded and then attribute-encoded. t1 and t2 are written with
                    // DateTime's default formatting.
                    if (ip != null && ip.Length > 7)
                    {
                        sb.Append(" <td align=\"left\" ><span class=\"red14\">" + HttpUtility.HtmlEncode(list[i].IP) + "</span></td>");
                    }
                    else
                    {
                        sb.Append(" <td align=\"left\" ><a href=\"Vpage.aspx?wid=" + webid + "&st=" + t1 + "&et=" + t2 + "&ip=" + HttpUtility.HtmlAttributeEncode(HttpUtility.UrlEncode(list[i].IP)) + "\" title=\"追踪该IP\"><span class=\"red14\">" + HttpUtility.HtmlEncode(list[i].IP) + "</span></a></td>");
                    }

                    sb.Append(" <td align=\"left\" ><span >" + list[i].ViewTime + "</span></td>");

                    if (i < list.Count - 1)
                    {
                        // A time spent is shown only when the next record has the same Mac and
                        // View_Alone values. It is the next record's ViewTime minus this one's,
                        // written without padding, so 1 minute 5 seconds shows as 0:1:5. A
                        // different visitor shows the user-exited text, and the last record has no
                        // successor, so its time is not shown.
                        if (list[i].Mac == list[i + 1].Mac && list[i].View_Alone == list[i + 1].View_Alone)
                        {

                            TimeSpan ts = list[i + 1].ViewTime - list[i].ViewTime;

                            sb.Append(" <td align=\"left\" ><span >" + ts.Hours + ":" + ts.Minutes + ":" + ts.Seconds + "</span></td>");
                        }
                        else
                        {
                            sb.Append(" <td align=\"left\" ><span >用户退出</span></td>");
                        }
                    }
                    else
                    {
                        sb.Append(" <td align=\"left\" ><span >暂不显示</span></td>");
                    }

                    sb.Append(" <td align=\"left\" class=\"zdhh\">访问：<a href=\"" + Engine.GetHref(list[i].CurrentUrl) + "\" target=\"_blank\"><span class=\"red14\">" + HttpUtility.HtmlEncode(list[i].CurrentUrl) + "</span></a></td>");
                    sb.Append("</tr>");

                    sb.Append("</table><br>");

                }

            }
            return sb.ToString();

        }
    }

}
