/*
 * Renders a ranked statistics list of StatItem entries as an HTML table string. The first list
 * entry is treated as the totals row and every later entry as a ranked item. Get checks the list
 * and picks one of two private renderers, depending on whether the totals entry has an IP count.
 * GetSingle draws a page-view-only table, and GetMulti adds IP, UV and per-person PV columns. Both
 * build the markup in a StringBuilder and link counts to Vpage.aspx with the site id and time
 * range, adding a par=ID filter on item rows.
 */
using Stat.Model;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

namespace Stat.Html
{
    public class ItemList
    {
        /// <summary>
        /// Returns null for a null or empty list, so callers must handle that. An IpCount of zero
        /// on list[0], the totals entry, is what selects the page-view-only layout; for example, a
        /// totals entry with PvCount 500 and IpCount 0 goes to GetSingle.
        /// </summary>
        public static string Get(List<StatItem> list, int webid,string itemName, string par, string t1, string t2)
        {
            if(list !=null && list.Count>0)
            {
                if(list[0].IpCount == 0)
                {
                    return GetSingle(list, webid,itemName, par, t1, t2);
                }
                return GetMulti(list, webid,itemName, par, t1, t2);
            }
            return null;
        }

        /// <summary>
        /// Seven-column layout. itemName is placed straight into the second header cell as markup.
        /// par names the query-string key that carries each row's ID on its drill-down link.
        /// </summary>
        private static string GetMulti(List<StatItem> list, int webid,string itemName, string par, string t1, string t2)
        {
            StringBuilder sb = new StringBuilder();
            if (list !=null && list.Count > 0)
            {
                sb.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");
                sb.Append(" <tr>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"8%\" align=\"center\"  height=\"25\"><strong>排名</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"18%\" align=\"left\" ><strong>" + itemName + "</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"14%\" align=\"left\" ><strong>P V</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"14%\" align=\"left\" ><strong>I P</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"14%\" align=\"left\" ><strong>U V</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"14%\" align=\"left\" ><strong>人均PV</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"*\" align=\"left\" ><strong>PV比例</strong></td>");
                sb.Append("  </tr>");

                // Index 0 is the totals row. Indices 1 and up are ranked items whose displayed
                // rank is the index itself, so list[1] shows as rank 1.
                for (int i = 0; i < list.Count; i++)
                {
                    if (i == 0)
                    {
                        sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");

                        sb.Append(" <td align=\"center\" height=23 class=\"blud14\">&nbsp;总&nbsp;&nbsp;计&nbsp;</td>");
                        sb.Append(" <td align=\"left\"><span class=\"blud14\">-</span></td>");

                        // The totals links leave out the par filter, so Vpage.aspx receives only
                        // wid, st and et and covers the whole range. t1 and t2 are placed into the
                        // URL as given.
                        sb.Append(" <td align=\"left\"><a href=\"Vpage.aspx?wid=" + webid + "&st=" + t1 + "&et=" + t2 + "\" title=\"查看\"><span class=\"blud14\">" + list[0].PvCount + "</span></a></td>");
                        sb.Append(" <td align=\"left\"><a href=\"vIP.aspx?wid=" + webid + "&st=" + t1 + "&et=" + t2 + "\" title=\"查看\"><span class=\"blud14\">" + list[0].IpCount + "</span></a></td>");


                        sb.Append(" <td align=\"left\" ><span class=\"blud14\">" + list[i].UvCount + "</span></td>");
                        sb.Append(" <td align=\"left\"><span class=\"blud14\">" + list[i].PerPV.ToString("0.0") + "</span></td>");
                        // The totals row has no share of itself, so its PV-share cell is a dash.
                        sb.Append(" <td align=\"left\" >&nbsp;-</td>");

                        sb.Append("</tr>");
                    }
                    else
                    {
                        sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");

                        // Indices 1 to 3 get red bold rank numbers, which highlights the top
                        // three; index 4 onward is plain.
                        if (i < 4)
                        {
                            sb.Append(" <td align=\"center\" height=\"23\"><span class=\"red14\"><strong>" + i + "</strong></span></td>");
                        }
                        else
                        {
                            sb.Append(" <td align=\"center\" height=\"23\">" + i + "</td>");
                        }

                        // Item names are HTML-encoded before insertion, unlike itemName in the
                        // header.
                        sb.Append(" <td align=\"left\" >" + HttpUtility.HtmlEncode(list[i].Name) + "</td>");

                        // Produces, for example, Vpage.aspx?wid=5&key=12&st=...&et=..., where key
                        // is the caller's par value and 12 is this item's ID, so the detail page
                        // filters on this item.
                        sb.Append(" <td align=\"left\" ><a href=\"Vpage.aspx?wid=" + webid + "&"+ par  +"=" + list[i].ID +"&st=" + t1 + "&et=" + t2 + "\" title=\"查看\"><span class=\"red14\">" + list[i].PvCount + "</span></a></td>");

                        sb.Append(" <td align=\"left\" ><span class=\"red14\">" + list[i].IpCount + "</span></td>");
                        sb.Append(" <td align=\"left\" ><span class=\"red14\">" + list[i].UvCount + "</span></td>");
                        sb.Append(" <td align=\"left\" ><span class=\"red14\">" + list[i].PerPV.ToString("0.0") + "</span></td>");
                        // Bar width in pixels is Percent rounded to an integer by Convert.ToInt32,
                        // so a Percent of 37.6 gives width 38 next to the text 37.60%.
                        sb.Append(" <td align=\"left\" ><img src=\"Images/bar4.gif\" height=\"10\" width=\"" + Convert.ToInt32(list[i].Percent) + "\" />&nbsp;" +
                            list[i].Percent.ToString("0.00") + "%</td>");
                        sb.Append("</tr>");
                    }

                }

            }

            sb.Append("</table>");
            return sb.ToString();
        }

        /// <summary>
        /// Four-column layout, used when the totals entry has no IP count; only page views and
        /// their share are shown.
        /// </summary>
        private static string GetSingle(List<StatItem> list, int webid,string itemName, string par, string t1, string t2)
        {
            StringBuilder sb = new StringBuilder();
            if (list != null && list.Count > 0)
            {
                sb.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");
                sb.Append(" <tr>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"15%\" align=\"center\"  height=\"25\"><strong>排名</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"25%\" align=\"left\" ><strong>" + itemName + "</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"25%\" align=\"left\" ><strong>P V</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"*\" align=\"left\" ><strong>PV比例</strong></td>");
                sb.Append("  </tr>");

                for (int i = 0; i < list.Count; i++)
                {
                    // Rows with no page views are skipped entirely, including the totals row if
                    // its PvCount is 0. Because the displayed rank is the index, a skipped row
                    // leaves a gap in the numbering; for example, if list[2] has PvCount 0, the
                    // ranks shown are 1, 3, 4.
                    if(list[i].PvCount>0)
                    {
                        if (i == 0)
                        {
                            sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");

                            sb.Append(" <td align=\"center\" height=23 class=\"blud14\">&nbsp;总&nbsp;&nbsp;计&nbsp;</td>");
                            sb.Append(" <td align=\"left\"><span class=\"blud14\">-</span></td>");

                            sb.Append(" <td align=\"left\"><a href=\"Vpage.aspx?wid=" + webid + "&st=" + t1 + "&et=" + t2 + "\" title=\"查看\"><span class=\"blud14\">" + list[0].PvCount + "</span></a></td>");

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

                            sb.Append(" <td align=\"left\" >" + HttpUtility.HtmlEncode(list[i].Name) + "</td>");

                            sb.Append(" <td align=\"left\"><a href=\"Vpage.aspx?wid=" + webid + "&" + par + "=" + list[i].ID + "&st=" + t1 + "&et=" + t2 + "\" title=\"查看\"><span class=\"red14\">" + list[i].PvCount + "</span></a></td>");


                            // Here the width is Percent formatted with one decimal instead of an
                            // integer, so 37.56 gives width 37.6 and the label 37.56%.
                            sb.Append(" <td align=\"left\" ><img src=\"Images/bar4.gif\" height=\"10\" width=\"" + list[i].Percent.ToString("0.0") + "\" />&nbsp;" +
                                list[i].Percent.ToString("0.00") + "%</td>");
                            sb.Append("</tr>");
                        }
                    }
                    

                }

                // The closing tag sits inside the non-empty check, so a null or empty list yields
                // an empty string.
                sb.Append("</table>");
            }
            return sb.ToString();
        }

    }
}
