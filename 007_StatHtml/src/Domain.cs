/*
 * Renders one page of referring-domain statistics as an HTML table string. GetList slices the list
 * to the requested page and picks a layout from item 0. When its IP count is zero, GetSingle draws
 * a narrow PV-only table; otherwise GetMulti adds IP, UV and per-visitor columns. In both layouts
 * item 0 is a totals row, later items are ranked by list index, and each name passes through
 * FormatName.
 */
using System;
using System.Collections.Generic;
using System.Net;




using System.Text;
using Stat.Cache;
using Stat.Model;

namespace Stat.Html
{
    public class Domain
    {
        /// <summary>
        /// Returns null rather than an empty string when the list is null or empty, so callers must
        /// handle a null result.
        /// </summary>
        public static string GetList(List<StatItem> list, int cPage, int pSize)
        {
            if (list != null && list.Count > 0)
            {
                // cPage is 1-based. For example, cPage 2 with pSize 20 over 30 items covers rows
                // 20 to 29, and a page past the end clamps both bounds to the count, leaving a
                // header-only table.
                int startIndex = (cPage - 1) * pSize;
                startIndex = startIndex > list.Count ? list.Count : startIndex;
                int endIndex = startIndex + pSize;
                endIndex = (endIndex) > list.Count ? list.Count : (endIndex);



                //整体情况不显示IP数
                if (list[0].IpCount == 0)
                {
                    // Item 0 acts both as the totals and as the layout switch, so it must be
                    // present on every call, even for later pages.
                    return GetSingle(list, ref startIndex, endIndex);
                }

                //来源域名情况显示所有数据
                return GetMulti(list, ref startIndex, endIndex);
            }
            return null;

        }

        /// <summary>
        /// Expects item 0 to hold totals and items 1 onward to be domains in rank order; st and et
        /// are the page bounds chosen by GetList.
        /// </summary>
        private static string GetMulti(List<StatItem> dt, ref int st, int et)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");
            sb.Append(" <tr>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"8%\" align=\"center\"  height=\"25\"><strong>排名</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"20%\" align=\"left\" ><strong>来路域名</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"13%\" align=\"left\" ><strong>P V</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"13%\" align=\"left\" ><strong>I P</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"13%\" align=\"left\" ><strong>U V</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"13%\" align=\"left\" ><strong>人均PV</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"*\" align=\"left\" ><strong>份额比例</strong></td>");
            sb.Append("  </tr>");

            for (int i = st; i < et; i++)
            {
                // The totals row appears only on page 1, since index 0 is in range only when st is
                // 0. Its domain and share cells show a dash.
                if (i == 0)
                {
                    sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                    sb.Append(" <td align=\"center\" height=23 class=\"blud14\">合计</td>");
                    sb.Append(" <td align=\"left\"><span class=\"blud14\">-</span></td>");
                    sb.Append(" <td align=\"left\"><span class=\"blud14\">" + dt[0].PvCount + "</span></td>");
                    sb.Append(" <td align=\"left\"><span class=\"blud14\">" + dt[0].IpCount + "</span></td>");
                    sb.Append(" <td align=\"left\"><span class=\"blud14\">" + dt[0].UvCount + "</span></td>");
                    sb.Append(" <td align=\"left\"><span class=\"blud14\">" + dt[0].PerPV.ToString("0.0") + "</span></td>");
                    sb.Append(" <td align=\"left\" >&nbsp;-</td>");
                    sb.Append("</tr>");
                }
                else
                {
                    sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                    // Indexes 1 to 3 get a red bold rank and the rest plain text. The rank is the
                    // list index, so it continues across pages: with pSize 20, index 21 shows 21
                    // on page 2.
                    if (i < 4)
                    {
                        sb.Append(" <td align=\"center\" height=\"23\"><span class=\"red14\"><strong>" + i + "</strong></span></td>");
                    }
                    else
                    {
                        sb.Append(" <td align=\"center\" height=\"23\">" + i + "</td>");
                    }
                    sb.Append(" <td align=\"left\" ><strong>" + FormatName(dt[i].Name) + "</strong></td>");
                    sb.Append(" <td align=\"left\" ><span class=\"red14\"><strong>" + dt[i].PvCount + "</strong></span></td>");
                    sb.Append(" <td align=\"left\" ><span class=\"red14\">" + dt[i].IpCount + "</span></td>");
                    sb.Append(" <td align=\"left\" ><span class=\"red14\">" + dt[i].UvCount + "</span></td>");
                    sb.Append(" <td align=\"left\" ><span class=\"red14\">" + dt[i].PerPV.ToString("0.0") + "</span></td>");
                    // The share percentage sets the bar width in whole pixels and is printed
                    // beside it with two decimals.
                    sb.Append(" <td align=\"left\" ><img src=\"Images/bar4.gif\" height=\"10\" width=\"" + Convert.ToInt32(dt[i].Percent) + "\" />&nbsp;" + dt[i].Percent.ToString("0.00") + "%</td>");

                    sb.Append("</tr>");
                    st = st + 1;

                }
            }

            sb.Append("</table>");
            return sb.ToString();
        }

        /// <summary>
        /// An exactly empty name becomes a fixed label meaning the address was typed in or came
        /// from a bookmark. Any other name is HTML-encoded before it goes into the cell.
        /// </summary>
        private static string FormatName(string s)
        {
            if (s == "")
            {
                return "输入域名或者书签";
            }
            else
            {
                return WebUtility.HtmlEncode(s);
            }
        }
        /// <summary>
        /// Uses the same paging, totals row and rank highlighting as GetMulti, but with only rank,
        /// domain, PV and PV share columns.
        /// </summary>
        private static string GetSingle(List<StatItem> dt, ref int st, int et)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");
            sb.Append(" <tr>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"15%\" align=\"center\"  height=\"25\"><strong>排名</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"25%\" align=\"left\" ><strong>来路域名</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"20%\" align=\"left\" ><strong>P V</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"*\" align=\"left\" ><strong>PV比例</strong></td>");
            sb.Append("  </tr>");

            for (int i = st; i < et; i++)
            {
                // As in GetMulti, the totals row shows only the summed PV, with dashes in the name
                // and share cells.
                if (i == 0)
                {
                    sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                    sb.Append(" <td align=\"center\" height=23 class=\"blud14\">合计</td>");
                    sb.Append(" <td align=\"left\"><span class=\"blud14\">-</span></td>");
                    sb.Append(" <td align=\"left\"><span class=\"blud14\">" + dt[0].PvCount + "</span></td>");
                    sb.Append(" <td align=\"left\" >&nbsp;-</td>");
                    sb.Append("</tr>");
                }
                else
                {
                    sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                    if (i < 4)
                    {
                        sb.Append(" <td align=\"center\" height=\"23\"><span class=\"red14\"><strong>" + i + "</strong></span></td>");
                    }
                    else
                    {
                        sb.Append(" <td align=\"center\" height=\"23\">" + i + "</td>");
                    }
                    sb.Append(" <td align=\"left\" ><strong>" + FormatName(dt[i].Name) + "</strong></td>");
                    sb.Append(" <td align=\"left\" ><span class=\"red14\"><strong>" + dt[i].PvCount + "</strong></span></td>");
                    sb.Append(" <td align=\"left\" ><img src=\"Images/bar4.gif\" height=\"10\" width=\"" + Convert.ToInt32(dt[i].Percent) + "\" />&nbsp;" + dt[i].Percent.ToString("0.00") + "%</td>");

                    sb.Append("</tr>");
                    st = st + 1;

                }
            }

            sb.Append("</table>");
            return sb.ToString();
        }
    }
}
