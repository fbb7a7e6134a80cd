/*
 * Renders one page of a ranked source table in one of two layouts, chosen by whether the totals
 * row counts IPs. GetList slices the full list by page number, counted from 1, and passes the
 * bounds to GetMulti or GetSingle according to list[0].IpCount. GetMulti shows PV, UV and
 * per-person PV for each source; GetSingle shows only PV and its share. In both layouts index 0 is
 * a totals row that appears only when the page starts at 0. Later indexes are ranks, with 1 to 3
 * highlighted, and each source name links to Vpage.aspx as the ip parameter together with the t1
 * and t2 range.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

using Stat.Items;

namespace Stat.Html
{
    public class ViewIP
    {
        /// <summary>
        /// Returns null rather than an empty string when the list is null or empty. For any
        /// non-empty list it returns a table with a header row, even when the requested page lies
        /// past the end.
        /// </summary>
        public static string GetList(List<Model.StatItem> list, int webid, int cPage, int pSize, string t1, string t2)
        {
            if (list != null && list.Count > 0)
            {
                // Worked slice for 40 items with pSize 15: cPage 2 gives indexes 15 to 29. cPage 4
                // clamps to the empty range 40 to 40, which leaves a header-only table.
                int st = (cPage - 1) * pSize;
                st = st > list.Count ? list.Count : st;
                int et = st + pSize;
                et = et > list.Count ? list.Count : et;

                // A totals row with an IpCount of 0 selects the single-value layout. Any other
                // value selects the layout with UV and per-person columns.
                if (list[0].IpCount == 0)
                {
                    return GetSingle(list, webid, ref st, et, t1, t2);
                }
                else
                {
                    return GetMulti(list, webid, ref st, et, t1, t2);
                }

            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Writes the header and then the rows for indexes st up to, but not including, et. The
        /// index of each body row is printed as its rank.
        /// </summary>
        private static string GetMulti(List<Model.StatItem> list, int webid, ref int st, int et, string t1, string t2)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");
            sb.Append(" <tr>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"8%\" align=\"center\"  height=\"25\"><strong>排名</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"20%\" align=\"left\" ><strong>来路 IP</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"15%\" align=\"left\" ><strong>P V</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"15%\" align=\"left\" ><strong>U V</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"15%\" align=\"left\" ><strong>人均PV</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"*\" align=\"left\" ><strong>份额比例</strong></td>");
            sb.Append("  </tr>");            

            for (int i = st; i < et; i++)
            {
                // The totals row shows a dash for the source name and for the share, and takes its
                // PV, UV and per-person values from list[0].
                if (i == 0)
                {
                    sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                    sb.Append(" <td align=\"center\" height=23 class=\"blud14\">合计</td>");
                    sb.Append(" <td align=\"left\"><span class=\"blud14\">-</span></td>");
                    sb.Append(" <td align=\"left\"><span class=\"blud14\">" + list[0].PvCount + "</span></td>");
                    sb.Append(" <td align=\"left\"><span class=\"blud14\">" + list[0].UvCount + "</span></td>");

                    sb.Append(" <td align=\"left\"><span class=\"blud14\">" + list[0].PerPV.ToString("0.0") + "</span></td>");
                    sb.Append(" <td align=\"left\" >&nbsp;-</td>");
                    sb.Append("</tr>");
                }
                else
                {
                    sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                    // Since index 0 is the totals row, indexes 1 to 3 are the top three ranks and
                    // get the red bold style.
                    if (i < 4)
                    {
                        sb.Append(" <td align=\"center\" height=\"23\"><span class=\"red14\"><strong>" + i + "</strong></span></td>");
                    }
                    else
                    {
                        sb.Append(" <td align=\"center\" height=\"23\">" + i + "</td>");
                    }
                    // The source name is attribute-encoded inside the link and HTML-encoded as the
                    // visible text. t1 and t2 are appended as given.
                    sb.Append(" <td align=\"left\" ><a href=\"Vpage.aspx?wid=" + webid + "&ip=" + HttpUtility.HtmlAttributeEncode(list[i].Name) + "&st=" + t1 + "&et=" + t2 + "\" title=\"查看\"><strong>" + HttpUtility.HtmlEncode(list[i].Name) + "</strong></a></td>");
                    sb.Append(" <td align=\"left\" ><span class=\"red14\"><strong>" + list[i].PvCount + "</strong></span></td>");
                    sb.Append(" <td align=\"left\" ><span class=\"red14\">" + list[i].UvCount + "</span></td>");
                    sb.Append(" <td align=\"left\" ><span class=\"red14\">" + list[i].PerPV.ToString("0.0") + "</span></td>");
                    // The bar width is the share rounded to whole pixels, so a share of 12.4 draws
                    // a 12-pixel bar labelled 12.40%.
                    sb.Append(" <td align=\"left\" ><img src=\"Images/bar4.gif\" height=\"10\" width=\"" + Convert.ToInt32(list[i].Percent) + "\" />&nbsp;" + list[i].Percent.ToString("0.00") + "%</td>");
                    sb.Append("</tr>");
                    // Advances the caller's start index once for each body row written. Which rows
                    // get written depends only on i and et.
                    st += 1;
                }
            }
            sb.Append("</table>");
            return sb.ToString();
        }

        /// <summary>
        /// Uses the same slicing and totals handling as GetMulti, with fewer columns: rank, source
        /// name, PV and the PV share bar. The totals row shows only the PV from list[0].
        /// </summary>
        private static string GetSingle(List<Model.StatItem> list, int webid, ref int st, int et, string t1, string t2)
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
                if (i == 0)
                {
                    sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                    sb.Append(" <td align=\"center\" height=23 class=\"blud14\">合计</td>");
                    sb.Append(" <td align=\"left\"><span class=\"blud14\">-</span></td>");
                    sb.Append(" <td align=\"left\"><span class=\"blud14\">" + list[0].PvCount + "</span></td>");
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
                    sb.Append(" <td align=\"left\" ><a href=\"Vpage.aspx?wid=" + webid + "&ip=" + HttpUtility.HtmlAttributeEncode(list[i].Name) + "&st=" + t1 + "&et=" + t2 + "\" title=\"查看\"><strong>" + HttpUtility.HtmlEncode(list[i].Name) + "</strong></a></td>");
                    sb.Append(" <td align=\"left\" ><span class=\"red14\"><strong>" + list[i].PvCount + "</strong></span></td>");
                    // The share bar uses the same whole-pixel rounding of Percent as in GetMulti.
                    sb.Append(" <td align=\"left\" ><img src=\"Images/bar4.gif\" height=\"10\" width=\"" + Convert.ToInt32(list[i].Percent) + "\" />&nbsp;" + list[i].Percent.ToString("0.00") + "%</td>");
                    sb.Append("</tr>");
                    // As in GetMulti, the caller's start index advances once for each body row
                    // written, while the loop itself stays bounded by i and et.
                    st += 1;
                }
            }
            sb.Append("</table>");
            return sb.ToString();
        }
    }
}
