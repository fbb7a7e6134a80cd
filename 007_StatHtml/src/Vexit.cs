/*
 * Builds the exit-page ranking table as HTML from a DataTable, one page at a time, reading cells
 * by column position. GetList slices the rows by page number and size, then picks a short layout
 * for a four-column table or a fuller layout otherwise. In the full layout row 0 holds totals and
 * later rows are ranked by their index; the short layout has no totals row and ranks from 1.
 */
using System;
using System.Text;
using System.Web;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.UI.WebControls;
using Stat.Model;
using Stat.Plugin;

namespace Stat.Html
{
    public class Vexit
    {
        /// <summary>
        /// Returns null for a null or empty table. With 25 rows and pSize 10, page 3 covers rows 20
        /// to 24 and page 4 none, leaving only the header.
        /// </summary>
        public static string GetList(System.Data.DataTable dt, int cPage, int pSize)
        {
            if (dt != null && dt.Rows.Count > 0)
            {
                int st = (cPage - 1) * pSize;
                st = st > dt.Rows.Count ? dt.Rows.Count : st;

                int et = st + pSize;
                et = (et > dt.Rows.Count) ? dt.Rows.Count : et;


                // Layout is chosen by column count alone: exactly 4 means the short form, any
                // other count the full one, which reads columns up to index 6.
                if (dt.Columns.Count == 4)
                {
                    return GetSingle(dt, ref st, et);
                }

                return GetMulti(dt, ref st, et);

            }

            return null;
        }


        /// <summary>
        /// Expects column 1 as the page, 2 the exit count, 3 IPs, 4 UVs, 5 the per-visitor average
        /// and 6 the exit rate; row 0 is the totals row and appears only on page 1.
        /// </summary>
        private static string GetMulti(System.Data.DataTable dt, ref int st, int et)
        {

            StringBuilder str = new StringBuilder();

            str.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");

            str.Append(" <tr>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"8%\" align=\"center\"  height=\"25\"><strong>排名</strong></td>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"47%\" align=\"left\" ><strong>出口页面</strong></td>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"8%\" align=\"left\" ><strong>跳出次数</strong></td>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"7%\" align=\"left\" ><strong>I P</strong></td>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"8%\" align=\"left\" ><strong>U V</strong></td>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"7%\" align=\"left\" ><strong>人均次数</strong></td>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"*\" align=\"left\" ><strong>跳出率</strong></td>");
            str.Append("  </tr>");

            for (int i = st; i < et; i++)
            {
                if (i == 0)
                {
                    str.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                    str.Append(" <td align=\"center\" height=23 class=\"blud14\">合计</td>");
                    str.Append(" <td align=\"left\"><span class=\"blud14\">-</span></td>");
                    str.Append(" <td align=\"left\"><span class=\"blud14\">" + dt.Rows[0][2] + "</span></td>");
                    str.Append(" <td align=\"left\"><span class=\"blud14\">" + dt.Rows[0][3] + "</span></td>");
                    str.Append(" <td align=\"left\"><span class=\"blud14\">" + dt.Rows[0][4] + "</span></td>");
                    str.Append(" <td align=\"left\"><span class=\"blud14\">" + Convert.ToDouble(dt.Rows[0][5]).ToString("0.0") + "</span></td>");
                    str.Append(" <td align=\"left\" >&nbsp;-</td>");
                    str.Append("</tr>");
                }
                else
                {
                    str.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                    // Row index equals rank because row 0 is the totals; ranks 1 to 3 are set in
                    // red bold.
                    if (i < 4)
                    {
                        str.Append(" <td align=\"center\" height=\"23\"><span class=\"red14\"><strong>" + i + "</strong></span></td>");
                    }
                    else
                    {
                        str.Append(" <td align=\"center\" height=\"23\">" + i + "</td>");
                    }
                    str.Append(" <td align=\"left\" ><a href=\"" + Engine.GetHref(dt.Rows[i][1].ToString()) + "\" target=\"_blank\"><strong>" + HttpUtility.HtmlEncode(FormatName(dt.Rows[i][1].ToString())) + "</strong></a></td>");
                    str.Append(" <td align=\"left\" ><span class=\"red14\"><strong>" + dt.Rows[i][2] + "</strong></span></td>");
                    str.Append(" <td align=\"left\" ><span class=\"red14\">" + dt.Rows[i][3] + "</span></td>");
                    str.Append(" <td align=\"left\" ><span class=\"red14\">" + dt.Rows[i][4] + "</span></td>");
                    str.Append(" <td align=\"left\" ><span class=\"red14\">" + Convert.ToDouble(dt.Rows[i][5]).ToString("0.0") + "</span></td>");
                    // The bar width is the rate rounded to the nearest integer, ties to even, so
                    // 33.5 gives 34 and 32.5 gives 32; the label keeps two decimals.
                    str.Append(" <td align=\"left\" ><img src=\"Images/bar4.gif\" height=\"10\" width=\"" + Convert.ToInt32(dt.Rows[i][6]) + "\" />&nbsp;" + Convert.ToDouble(dt.Rows[i][6]).ToString("0.00") + "%</td>");
                    str.Append("</tr>");

                    st++;
                }
            }

            str.Append("</table>");

            return str.ToString();

        }


        /// <summary>
        /// An empty name becomes a fixed placeholder text; names longer than 48 characters keep the
        /// first 45 and gain "...", for 48 in all. ToString on a DBNull cell gives an empty string
        /// and so the placeholder.
        /// </summary>
        private static string FormatName(string s)
        {
            if (s == "")
            {
                return "未知URL";
            }

            if (s.Length > 48)
            {
                return s.Substring(0, 45) + "...";
            }

            return s;
        }


        /// <summary>
        /// Expects column 1 as the page, 2 the exit count and 3 the percentage; every row in the
        /// window is a ranked page numbered i + 1, so the first three rows get red bold ranks.
        /// </summary>
        private static string GetSingle(System.Data.DataTable dt, ref int st, int et)
        {

            StringBuilder str = new StringBuilder();

            str.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");

            str.Append(" <tr>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"10%\" align=\"center\"  height=\"25\"><strong>排名</strong></td>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"50%\" align=\"left\" ><strong>出口页面</strong></td>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"20%\" align=\"left\" ><strong>跳出次数</strong></td>");
            str.Append("   <td bgcolor=\"#e9f1fa\" width=\"*\" align=\"left\" ><strong>跳出比例</strong></td>");
            str.Append("  </tr>");

            for (int i = st; i < et; i++)
            {
                str.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                if (i < 3)
                {
                    str.Append(" <td align=\"center\" height=\"23\"><span class=\"red14\"><strong>" + (i + 1) + "</strong></span></td>");
                }
                else
                {
                    str.Append(" <td align=\"center\" height=\"23\">" + (i + 1) + "</td>");
                }
                str.Append(" <td align=\"left\" ><a href=\"" + Engine.GetHref(dt.Rows[i][1].ToString()) + "\" target=\"_blank\"><strong>" + HttpUtility.HtmlEncode(FormatName(dt.Rows[i][1].ToString())) + "</strong></a></td>");
                str.Append(" <td align=\"left\" ><span class=\"red14\"><strong>" + dt.Rows[i][2] + "</strong></span></td>");
                // Bar width is the percentage written with one decimal, so 12.34 gives width 12.3
                // and label 12.34%.
                str.Append(" <td align=\"left\" ><img src=\"Images/bar4.gif\" height=\"10\" width=\"" + Convert.ToDouble(dt.Rows[i][3]).ToString("0.0") + "\" />&nbsp;" + Convert.ToDouble(dt.Rows[i][3]).ToString("0.00") + "%</td>");
                str.Append("</tr>");
                st++;
            }

            str.Append("</table>");


            return str.ToString();

        }
    }
}
