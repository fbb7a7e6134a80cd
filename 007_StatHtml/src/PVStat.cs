/*
 * Renders paged page-visit rankings as HTML table strings, reading either a DataTable by column
 * position or a StatItem list. Both public methods turn a 1-based page number and a page size into
 * a clamped [st, et) row window and render only that slice. Row 0 is treated as the totals row, so
 * totals appear only on the page whose window starts at 0. In the DataTable variant, ShowToday
 * replaces negative IP, UV and per-person values with a dash.
 */
using Stat.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;

namespace Stat.Html
{
    public class PVStat
    {
        /// <summary>
        /// Expects cPage starting at 1 and a DataTable whose columns, by position, are: 1 page URL,
        /// 2 visit count, 3 IP, 4 UV, 5 per-person PV, 6 PV percent. Row 0 holds the totals.
        /// </summary>
        public static string GetList(DataTable dt, int cPage, int pSize)
        {
            StringBuilder sb = new StringBuilder();

            if (dt != null && dt.Rows.Count > 0)
            {
                // Both ends are clamped to the row count. For example, 23 rows with pSize 10 and
                // cPage 3 give st 20 and et 23, rendering rows 20 to 22; cPage 4 gives st = et =
                // 23, so only the header is output.
                int st = (cPage - 1) * pSize;
                st = st > dt.Rows.Count ? dt.Rows.Count : st;

                int et = st + pSize;
                et = et > dt.Rows.Count ? dt.Rows.Count : et;


                sb.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");
                sb.Append(" <tr>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"8%\" align=\"center\"  height=\"25\"><strong>排名</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"47%\" align=\"left\" ><strong>访问页面</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"8%\" align=\"left\" ><strong>访问次数</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"7%\" align=\"left\" ><strong>I P</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"8%\" align=\"left\" ><strong>U V</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"7%\" align=\"left\" ><strong>人均PV</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"*\" align=\"left\" ><strong>PV比例</strong></td>");
                sb.Append("  </tr>");

                for (int i = st; i < et; i++)
                {
                    // This branch is reached only when the window starts at row 0. Page 1 with
                    // pSize 10 therefore shows the totals plus nine ranked pages.
                    if (i == 0)
                    {
                        sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");

                        sb.Append(" <td align=\"center\" height=23 class=\"blud14\">合计</td>");
                        sb.Append(" <td align=\"left\"><span class=\"blud14\">-</span></td>");
                        sb.Append(" <td align=\"left\"><span class=\"blud14\">" + dt.Rows[0][2] + "</span></td>");
                        sb.Append(" <td align=\"left\"><span class=\"blud14\">" + ShowToday(dt.Rows[0][3].ToString()) + "</span></td>");
                        sb.Append(" <td align=\"left\"><span class=\"blud14\">" + ShowToday(dt.Rows[0][4].ToString()) + "</span></td>");
                        // Column 5 is converted to a double and formatted with one decimal before
                        // the negative check, so 2.34 becomes 2.3.
                        sb.Append(" <td align=\"left\"><span class=\"blud14\">" + ShowToday(Convert.ToDouble(dt.Rows[0][5]).ToString("0.0")) + "</span></td>");
                        // The totals row always shows the full share.
                        sb.Append(" <td align=\"left\" >&nbsp;100%</td>");

                        sb.Append("</tr>");
                    }
                    else
                    {
                        sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");

                        // Indices 1 to 3 get red bold rank numbers; later indices are plain, and
                        // the rank shown equals the row index.
                        if (i < 4)
                        {
                            sb.Append(" <td align=\"center\" height=\"23\"><span class=\"red14\"><strong>" + i + "</strong></span></td>");
                        }
                        else
                        {
                            sb.Append(" <td align=\"center\" height=\"23\">" + i + "</td>");
                        }

                        // The URL goes unencoded through Engine.GetHref for the href, and
                        // HTML-encoded into the visible link text.
                        sb.Append(" <td align=\"left\" ><a href=\"" + Engine.GetHref(Convert.ToString(dt.Rows[i][1])) + "\" target=\"_blank\"><strong>" + HttpUtility.HtmlEncode(Convert.ToString(dt.Rows[i][1])) + "</strong></a></td>");
                        sb.Append(" <td align=\"left\" ><span class=\"red14\"><strong>" + dt.Rows[i][2] + "</strong></span></td>");
                        sb.Append(" <td align=\"left\" ><span class=\"red14\">" + ShowToday(dt.Rows[i][3].ToString()) + "</span></td>");
                        sb.Append(" <td align=\"left\" ><span class=\"red14\">" + ShowToday(dt.Rows[i][4].ToString()) + "</span></td>");
                        sb.Append(" <td align=\"left\" ><span class=\"red14\">" + ShowToday(Convert.ToDouble(dt.Rows[i][5]).ToString("0.0")) + "</span></td>");
                        // Bar width is column 6 rounded to whole pixels, while the label keeps two
                        // decimals; 12.7 gives a 13-pixel bar labelled 12.70%.
                        sb.Append(" <td align=\"left\" ><img src=\"Images/bar4.gif\" height=\"10\" width=\"" + Convert.ToInt32(dt.Rows[i][6]) + "\" />&nbsp;" +
                            Convert.ToDouble(dt.Rows[i][6]).ToString("0.00") + "%</td>");
                        sb.Append("</tr>");
                        st++;
                    }
                }

                sb.Append("</table>");
            }
            return sb.ToString();
        }
        /// <summary>
        /// Checks only for a leading minus sign: "-1" becomes "-", while "12" is returned
        /// unchanged.
        /// </summary>
        private static string ShowToday(string str)
        {
            if (str.IndexOf("-") == 0)//开始 负数..
            {
                return "-";
            }
            return str;
        }

        /// <summary>
        /// Uses the same paging window and totals handling as GetList, but reads StatItem fields
        /// instead of column positions. Only the visit count and share are rendered, and dt[0] is
        /// the totals entry.
        /// </summary>
        public static string GetList_PV(List<StatItem> dt, int cPage, int pSize)
        {
            StringBuilder sb = new StringBuilder();

            if (dt != null && dt.Count > 0)
            {
                int st = (cPage - 1) * pSize;
                st = st > dt.Count ? dt.Count : st;

                int et = st + pSize;
                et = et > dt.Count ? dt.Count : et;


                sb.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");
                sb.Append(" <tr>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"10%\" align=\"center\"  height=\"25\"><strong>排名</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"60%\" align=\"left\" ><strong>访问页面</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"*\" align=\"left\" ><strong>访问次数</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"15%\" align=\"left\" ><strong>PV比例</strong></td>");
                sb.Append("  </tr>");

                for (int i = st; i < et; i++)
                {
                    if (i == 0)
                    {
                        sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");

                        sb.Append(" <td align=\"center\" height=23 class=\"blud14\">合计</td>");
                        sb.Append(" <td align=\"left\"><span class=\"blud14\">-</span></td>");
                        // For totals only the page-view count is shown; the name cell is a dash
                        // and the share is a fixed 100%.
                        sb.Append(" <td align=\"left\"><span class=\"blud14\">" + dt[0].PvCount + "</span></td>");
                        sb.Append(" <td align=\"left\" >&nbsp;100%</td>");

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

                        // The name is linked through Engine.GetHref and shown HTML-encoded, as in
                        // the DataTable variant.
                        sb.Append(" <td align=\"left\" ><a href=\"" + Engine.GetHref(dt[i].Name) + "\" target=\"_blank\"><strong>" + HttpUtility.HtmlEncode(dt[i].Name) + "</strong></a></td>");
                        sb.Append(" <td align=\"left\" ><span class=\"red14\"><strong>" + dt[i].PvCount + "</strong></span></td>");
                        // A Percent of 37.6 gives a 38-pixel bar labelled 37.60%.
                        sb.Append(" <td align=\"left\" ><img src=\"Images/bar4.gif\" height=\"10\" width=\"" + Convert.ToInt32(dt[i].Percent) + "\" />&nbsp;" +
                            dt[i].Percent.ToString("0.00") + "%</td>");
                        sb.Append("</tr>");
                        st++;
                    }
                }

                sb.Append("</table>");
            }
            return sb.ToString();
        }
    }



}
