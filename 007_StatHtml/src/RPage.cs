/*
 * Builds the referring-page ranking table as HTML from a list of StatItem, one page at a time.
 * GetList slices the list by page number and size, then picks a PV-only layout when the first item
 * has zero IPs, or a full layout with IP, UV and PV per visitor otherwise. In both layouts item 0
 * holds the totals and is shown as a summary row, and later items are ranked by their list index.
 * FormatName shortens long names for display, while the link target is built from the raw name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Stat.Model;
using Stat.Plugin;

namespace Stat.Html
{
    public class RPage
    {
        /// <summary>
        /// GetList
        /// </summary>
        public static string GetList(List<StatItem> list, int cPage, int pSize)
        {
            if (list != null && list.Count > 0)
            {
                int st = (cPage - 1) * pSize;
                st = st > list.Count ? list.Count : st;

                int et = st + pSize;
                et = (et > list.Count) ? list.Count : et;


                // The choice rests on item 0 alone, the totals row; a zero IP total selects the
                // PV-only table.
                if (list[0].IpCount == 0)
                {
                    return GetSingle(list, ref st, et);
                }

                return GetMulti(list, ref st, et);

            }

            return null;
        }
        /// <summary>
        /// Writes seven columns: rank, page, PV, IP, UV, PV per visitor and share with a bar.
        /// </summary>
        private static string GetMulti(List<StatItem> dt, ref int st, int et)
        {

            StringBuilder str = new StringBuilder();

            str.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");

            str.Append(" <tr>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"8%\" align=\"center\"  height=\"25\"><strong>排名</strong></td>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"47%\" align=\"left\" ><strong>来路页面</strong></td>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"8%\" align=\"left\" ><strong>P V</strong></td>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"7%\" align=\"left\" ><strong>I P</strong></td>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"8%\" align=\"left\" ><strong>U V</strong></td>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"7%\" align=\"left\" ><strong>人均PV</strong></td>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"*\" align=\"left\" ><strong>份额比例</strong></td>");
            str.Append("  </tr>");

            for (int i = st; i < et; i++)
            {
                // Item 0 is reached only when the window starts at 0, which is page 1; it carries
                // the totals and has no link or share bar.
                if (i == 0)
                {
                    str.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                    str.Append(" <td align=\"center\" height=23 class=\"blud14\">合计</td>");
                    str.Append(" <td align=\"left\"><span class=\"blud14\">-</span></td>");
                    str.Append(" <td align=\"left\"><span class=\"blud14\">" + dt[0].PvCount + "</span></td>");
                    str.Append(" <td align=\"left\"><span class=\"blud14\">" + dt[0].IpCount + "</span></td>");
                    str.Append(" <td align=\"left\"><span class=\"blud14\">" + dt[0].UvCount + "</span></td>");
                    str.Append(" <td align=\"left\"><span class=\"blud14\">" + dt[0].PerPV.ToString("0.0") + "</span></td>");
                    str.Append(" <td align=\"left\" >&nbsp;-</td>");
                    str.Append("</tr>");
                }
                else
                {
                    str.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                    // Because item 0 is the totals row, index i is already the rank, and ranks 1
                    // to 3 are set in red bold.
                    if (i < 4)
                    {
                        str.Append(" <td align=\"center\" height=\"23\"><span class=\"red14\"><strong>" + i + "</strong></span></td>");
                    }
                    else
                    {
                        str.Append(" <td align=\"center\" height=\"23\">" + i + "</td>");
                    }
                    // The href gets the raw name through Engine.GetHref, while the visible text is
                    // the shortened name, HTML-encoded.
                    str.Append(" <td align=\"left\" ><a href=\"" + Engine.GetHref(dt[i].Name) + "\" target=\"_blank\"><strong>" + HttpUtility.HtmlEncode(FormatName(dt[i].Name)) + "</strong></a></td>");
                    str.Append(" <td align=\"left\" ><span class=\"red14\"><strong>" + dt[i].PvCount + "</strong></span></td>");
                    str.Append(" <td align=\"left\" ><span class=\"red14\">" + dt[i].IpCount + "</span></td>");
                    str.Append(" <td align=\"left\" ><span class=\"red14\">" + dt[i].UvCount + "</span></td>");
                    str.Append(" <td align=\"left\" ><span class=\"red14\">" + dt[i].PerPV.ToString("0.0") + "</span></td>");
                    // Convert.ToInt32 rounds the percent to the nearest integer, ties to even, for
                    // the bar width in pixels; 12.5 gives a 12-pixel bar labelled 12.50%.
                    str.Append(" <td align=\"left\" ><img src=\"Images/bar4.gif\" height=\"10\" width=\"" + Convert.ToInt32(dt[i].Percent) + "\" />&nbsp;" + dt[i].Percent.ToString("0.00") + "%</td>");
                    str.Append("</tr>");

                    st++;
                }
            }

            str.Append("</table>");

            return str.ToString();

        }

        /// <summary>
        /// An empty name becomes a fixed placeholder text; names over 48 characters keep the first
        /// 45 and gain "...", so a 60-character URL shows as 48 characters and one of exactly 48 is
        /// left intact. A null name throws at the Length check.
        /// </summary>
        private static string FormatName(string s)
        {
            if (s == "")
            {
                return "输入网址或者书签";
            }

            if (s.Length > 48)
            {
                return s.Substring(0, 45) + "...";
            }

            return s;
        }

        /// <summary>
        /// Four-column variant with rank, page, PV and share, used when the totals row reports no
        /// IPs; the totals row and rank rules match GetMulti.
        /// </summary>
        private static string GetSingle(List<StatItem> dt, ref int st, int et)
        {

            StringBuilder str = new StringBuilder();

            str.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");

            str.Append(" <tr>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"10%\" align=\"center\"  height=\"25\"><strong>排名</strong></td>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"50%\" align=\"left\" ><strong>来路页面</strong></td>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"20%\" align=\"left\" ><strong>P V</strong></td>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"*\" align=\"left\" ><strong>份额比例</strong></td>");
            str.Append("  </tr>");

            for (int i = st; i < et; i++)
            {
                if (i == 0)
                {
                    str.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                    str.Append(" <td align=\"center\" height=23 class=\"blud14\">合计</td>");
                    str.Append(" <td align=\"left\"><span class=\"blud14\">-</span></td>");
                    str.Append(" <td align=\"left\"><span class=\"blud14\">" + dt[0].PvCount + "</span></td>");
                    str.Append(" <td align=\"left\" >&nbsp;-</td>");
                    str.Append("</tr>");
                }
                else
                {
                    str.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                    if (i < 4)
                    {
                        str.Append(" <td align=\"center\" height=\"23\"><span class=\"red14\"><strong>" + i + "</strong></span></td>");
                    }
                    else
                    {
                        str.Append(" <td align=\"center\" height=\"23\">" + i + "</td>");
                    }
                    str.Append(" <td align=\"left\" ><a href=\"" + Engine.GetHref(dt[i].Name) + "\" target=\"_blank\"><strong>" + HttpUtility.HtmlEncode(FormatName(dt[i].Name)) + "</strong></a></td>");
                    str.Append(" <td align=\"left\" ><span class=\"red14\"><strong>" + dt[i].PvCount + "</strong></span></td>");
                    // Here the bar width is the percent written with one decimal rather than a
                    // rounded integer.
                    str.Append(" <td align=\"left\" ><img src=\"Images/bar4.gif\" height=\"10\" width=\"" + dt[i].Percent.ToString("0.0") + "\" />&nbsp;" + dt[i].Percent.ToString("0.00") + "%</td>");
                    str.Append("</tr>");
                    st++;
                }
            }


            str.Append("</table>");


            return str.ToString();

        }
    }

}
