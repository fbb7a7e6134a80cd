/*
 * Builds one page of a daily statistics report as an HTML table string. The list is sliced to the
 * requested page and a header row is written. Each day then becomes a row with page-view and IP
 * counts linked to detail pages, visitor and visit counts, average views and a percentage bar. On
 * page 1 the first item is drawn as a totals row. A null or empty list yields an empty string.
 */
using System.Collections.Generic;

using System.Text;
using Stat.Model;

namespace Stat.Html
{
    public class DayList
    {
        public static string Get(List<ViewDay> list, int pageIndex, int pageSize, int webid)
        {

            // pageIndex is 1-based and the start is clamped to the list length. For example,
            // pageIndex 3 and pageSize 10 over 25 items give st 20 and et clamped from 30 to 25,
            // so rows 20 to 24 are rendered.
            int st = (pageIndex - 1) * pageSize;
            st = list != null && st > list.Count ? list.Count : st;
            // For a page past the end, st and et both become list.Count, so the header is written
            // but no data rows.
            int et = st + pageSize;
            et = list != null && (et) > list.Count ? list.Count : (et);
            StringBuilder sb = new StringBuilder();
            // The header and the closing tag both sit inside this check, so a null or empty list
            // produces nothing at all.
            if (list != null && list.Count > 0)
            {

                sb.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");
                sb.Append(" <tr>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"13%\" align=\"center\"  height=\"25\">&nbsp;<strong>日 期</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"10%\" align=\"right\" ><strong>PV</strong>&nbsp;</td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"10%\" align=\"right\" ><strong>IP</strong>&nbsp;</td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"10%\" align=\"right\" ><strong>独立访客</strong>&nbsp;</td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"10%\" align=\"right\" ><strong>新访客</strong>&nbsp;</td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"10%\" align=\"right\" ><strong>访问次数</strong>&nbsp;</td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"10%\" align=\"right\" ><strong>回访次数</strong>&nbsp;</td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"10%\" align=\"right\" ><strong>人均PV</strong>&nbsp;</td>");
                sb.Append("    <td bgcolor=\"#e9f1fa\" width=\"*\" align=\"left\"  >&nbsp;<strong>PV比例</strong></td>");
                sb.Append("  </tr>");

                for (int i = st; i < et; i++)
                {
                    // Item 0 is treated as totals only on page 1 and only when at least one day
                    // follows it; a one-item list shows it as an ordinary day.
                    if (pageIndex == 1 && i == 0 && list.Count > 1)
                    {
                        sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                        sb.Append(" <td align=\"center\" height=23 class=\"blud14\">&nbsp;总&nbsp;&nbsp;计&nbsp;</td>");
                        // The totals links run from item 1, the first day, to item et - 1, the
                        // last row on this page, and carry webid as the wid value.
                        sb.Append(" <td align=\"right\"><a href=\"Vpage.aspx?wid=" + webid + "&st=" + list[1].vYear + "-" + list[1].vMonth + "-" + list[1].vDay + "&et=" + list[et - 1].vYear + "-" + list[et - 1].vMonth + "-" + list[et - 1].vDay + "\" title=\"查看\"><span class=\"blud14\">" + list[0].pvCount + "</span></a></td>");
                        sb.Append(" <td align=\"right\"><a href=\"vIP.aspx?wid=" + webid + "&st=" + list[1].vYear + "-" + list[1].vMonth + "-" + list[1].vDay + "&et=" + list[et - 1].vYear + "-" + list[et - 1].vMonth + "-" + list[et - 1].vDay + "\" title=\"查看\"><span class=\"blud14\">" + list[0].ipCount + "</span></a></td>");
                        sb.Append(" <td align=\"right\"><span class=\"blud14\">" + list[0].cusCount + "</span></td>");
                        sb.Append(" <td align=\"right\"><span class=\"blud14\">" + list[0].newCount + "</span></td>");
                        sb.Append(" <td align=\"right\"><span class=\"blud14\">" + list[0].timCount + "</span></td>");
                        sb.Append(" <td align=\"right\"><span class=\"blud14\">" + list[0].otimCount + "</span></td>");
                        // Totals are read straight from item 0, not summed here.
                        sb.Append(" <td align=\"right\"><span class=\"blud14\">" + list[0].AVG.ToString("0.0") + "</span></td>");
                        sb.Append(" <td align=\"left\" >&nbsp;-</td>");
                        sb.Append("</tr>");
                        // Skipping ahead keeps the totals item from also being written as a dated
                        // row.
                        continue;
                    }
                    sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");

                    // The date is shown with the Chinese year, month and day characters, while
                    // links join the parts with hyphens and set st equal to et for that single
                    // day.
                    sb.Append(" <td align=\"center\" height=23>" + list[i].vYear + "年" + list[i].vMonth + "月" + list[i].vDay + "日</td>");
                    sb.Append(" <td align=\"right\" height=20><a href=\"Vpage.aspx?wid=" + webid + "&st=" + list[i].vYear + "-" + list[i].vMonth + "-" + list[i].vDay + "&et=" + list[i].vYear + "-" + list[i].vMonth + "-" + list[i].vDay + "\" title=\"查看\"><span class=\"red14\">" + list[i].pvCount + "</span></a></td>");
                    sb.Append(" <td align=\"right\" height=20><a href=\"vIP.aspx?wid=" + webid + "&st=" + list[i].vYear + "-" + list[i].vMonth + "-" + list[i].vDay + "&et=" + list[i].vYear + "-" + list[i].vMonth + "-" + list[i].vDay + "\" title=\"查看\"><span class=\"red14\">" + list[i].ipCount + "</span></a></td>");
                    sb.Append(" <td align=\"right\" height=20><span class=\"red14\">" + list[i].cusCount + "</span></td>");
                    sb.Append(" <td align=\"right\" height=20>" + list[i].newCount + "</td>");
                    sb.Append(" <td align=\"right\">" + list[i].timCount + "</td>");
                    sb.Append(" <td align=\"right\">" + list[i].otimCount + "</td>");
                    sb.Append(" <td align=\"right\" height=20>" + list[i].AVG.ToString("0.0") + "</td>");
                    // Percent sets the bar width in whole pixels and is also printed with two
                    // decimals, so 37.46 gives a 37-pixel bar labelled 37.46%.
                    sb.Append(" <td align=\"left\" height=20><img src=\"Images/bar1.gif\" height=\"10\" width=\"" + list[i].Percent.ToString("0") + "\" />" + list[i].Percent.ToString("0.00") + "%</td>");
                    sb.Append("</tr>");
                }
                sb.Append("</table>");

            }
            return sb.ToString();
        }
    }
}
