/*
 * Renders a paged ranking of entry pages from a StatItem list as an HTML table string. GetList
 * clamps the page window and then picks a renderer. GetAll is used when the first entry has an IP
 * count and draws a totals row plus IP, UV and per-person columns. GetTD is used otherwise and
 * draws a four-column table with no totals row. Both renderers shorten displayed URLs through
 * FormatName while linking the full value through Engine.GetHref.
 */
using Stat.Model;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace Stat.Html
{
    public class Venter
    {
        /// <summary>
        /// Returns null for a null or empty list. cPage starts at 1; for example, 15 items with
        /// pSize 10 and cPage 2 give the window 10 to 14, and a page past the end gives an empty
        /// window with only the header.
        /// </summary>
        public static string GetList(List<StatItem> list, int cPage, int pSize)
        {
            if (list != null && list.Count > 0 )
            {
                int st = (cPage - 1) * pSize;
                st = st > list.Count ? list.Count : st;

                int et = st + pSize;
                et = et > list.Count ? list.Count : et;
                // list[0] decides the layout. An IpCount of 0 selects GetTD, where every entry,
                // including index 0, is ranked as an item.
                if (list[0].IpCount == 0)
                {
                    return GetTD(list, ref st, et);
                }
                return GetAll(list, ref st, et);
            }
            return null;
        }

        /// <summary>
        /// Index 0 is the totals row and appears only when the window starts at 0. Later indices
        /// show their index as the rank, so list[1] is rank 1.
        /// </summary>
        private static string GetAll(List<StatItem> list, ref int st, int et)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");
            sb.Append(" <tr>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"8%\" align=\"center\"  height=\"25\"><strong>排名</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"47%\" align=\"left\" ><strong>入口页面</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"8%\" align=\"left\" ><strong>来访次数</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"7%\" align=\"left\" ><strong>I P</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"8%\" align=\"left\" ><strong>U V</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"7%\" align=\"left\" ><strong>人均次数</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"*\" align=\"left\" ><strong>比例份额</strong></td>");
            sb.Append("  </tr>");

            for (int i = st; i < et; i++)
            {
                if (i == 0)
                {
                    sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");

                    sb.Append(" <td align=\"center\" height=23 class=\"blud14\">合计</td>");
                    sb.Append(" <td align=\"left\"><span class=\"blud14\">-</span></td>");
                    sb.Append(" <td align=\"left\"><span class=\"blud14\">" + list[0].PvCount + "</span></td>");
                    sb.Append(" <td align=\"left\"><span class=\"blud14\">" + list[0].IpCount + "</span></td>");
                    sb.Append(" <td align=\"left\"><span class=\"blud14\">" + list[0].UvCount + "</span></td>");
                    sb.Append(" <td align=\"left\"><span class=\"blud14\">" + list[0].PerPV.ToString("0.0") + "</span></td>");
                    // The totals row has no share of itself, so the share cell is a dash.
                    sb.Append(" <td align=\"left\" >&nbsp;-</td>");

                    sb.Append("</tr>");
                }
                else
                {
                    sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");

                    // Ranks 1 to 3 are highlighted in red bold.
                    if (i < 4)
                    {
                        sb.Append(" <td align=\"center\" height=\"23\"><span class=\"red14\"><strong>" + i + "</strong></span></td>");
                    }
                    else
                    {
                        sb.Append(" <td align=\"center\" height=\"23\">" + i + "</td>");
                    }

                    // The href gets the full name, and the text gets the shortened name. Encoding
                    // happens after truncation, so the length limit counts raw characters.
                    sb.Append(" <td align=\"left\" ><a href=\"" + Engine.GetHref(list[i].Name) + "\" target=\"_blank\"><strong>" + HttpUtility.HtmlEncode(FormatName(list[i].Name)) + "</strong></a></td>");
                    sb.Append(" <td align=\"left\" ><span class=\"red14\"><strong>" + list[i].PvCount + "</strong></span></td>");
                    sb.Append(" <td align=\"left\" ><span class=\"red14\">" + list[i].IpCount + "</span></td>");
                    sb.Append(" <td align=\"left\" ><span class=\"red14\">" + list[i].UvCount + "</span></td>");
                    sb.Append(" <td align=\"left\" ><span class=\"red14\">" + list[i].PerPV.ToString("0.0") + "</span></td>");
                    sb.Append(" <td align=\"left\" ><img src=\"Images/bar4.gif\" height=\"10\" width=\"" + Convert.ToInt32(list[i].Percent) + "\" />&nbsp;" +
                        list[i].Percent.ToString("0.00") + "%</td>");
                    sb.Append("</tr>");
                    st++;
                }
            }

            sb.Append("</table>");
            return sb.ToString();
        }

        /// <summary>
        /// There is no totals row here. The displayed rank is the index plus one, so list[0] is
        /// rank 1 and indices 0 to 2 are the highlighted top three.
        /// </summary>
        private static string GetTD(List<StatItem> list, ref int st, int et)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");
            sb.Append(" <tr>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"10%\" align=\"center\"  height=\"25\"><strong>排名</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"50%\" align=\"left\" ><strong>入口页面</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"20%\" align=\"left\" ><strong>来访次数</strong></td>");
            sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"*\" align=\"left\" ><strong>比例份额</strong></td>");
            sb.Append("  </tr>");

            for (int i = st; i < et; i++)
            {
                sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                if (i < 3)
                {
                    sb.Append(" <td align=\"center\" height=\"23\"><span class=\"red14\"><strong>" + (i + 1) + "</strong></span></td>");
                }
                else
                {
                    sb.Append(" <td align=\"center\" height=\"23\">" + (i + 1) + "</td>");
                }
                sb.Append(" <td align=\"left\" ><a href=\"" + Engine.GetHref(list[i].Name) + "\" target=\"_blank\"><strong>" + HttpUtility.HtmlEncode(FormatName(list[i].Name)) + "</strong></a></td>");
                sb.Append(" <td align=\"left\" ><span class=\"red14\"><strong>" + list[i].PvCount + "</strong></span></td>");
                // Percent is first rounded to an integer and then written with one decimal, so
                // 37.6 gives width 38.0 next to the label 37.60%.
                sb.Append(" <td align=\"left\" ><img src=\"Images/bar4.gif\" height=\"10\" width=\"" + Convert.ToInt32(list[i].Percent).ToString("0.0") + "\" />&nbsp;" +
                    list[i].Percent.ToString("0.00") + "%</td>");
                sb.Append("</tr>");
                st++;
            }

            sb.Append("</table>");
            return sb.ToString();
        }

        /// <summary>
        /// An empty string becomes the unknown-URL label, and null is returned as null. Names over
        /// 48 characters keep their first 45 characters plus three dots, for exactly 48; a
        /// 48-character name is left whole.
        /// </summary>
        private static string FormatName(string s)
        {
            if (s == "")
            {
                return "未知URL";
            }
            else if (s != null && s.Length > 48)
            {
                return s.Substring(0, 45) + "...";
            }
            return s;
        }

    }
}
