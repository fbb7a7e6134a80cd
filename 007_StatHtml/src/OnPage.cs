/*
 * Renders one page of visit rows from a DataTable, one small HTML table per row followed by a line
 * break. Each table's header shows the referring URL. Its body shows a running number, the IP
 * linked to a per-IP trace page, the view time and the landed page.
 */
using System;
using System.Net;
using System.Text;
using System.Data;


namespace Stat.Html
{
    public class OnPage
    {
        public static string Get(DataTable dt, int webid, int cPage, int pSize)
        {
            StringBuilder sb = new StringBuilder();
            if (dt != null && dt.Rows.Count > 0)
            {
                // Paging is 1-based and clamped as in the other renderers: cPage 2 with pSize 10
                // covers rows 10 to 19, and a null or empty table gives an empty string.
                int startIndex = (cPage - 1) * pSize;
                startIndex = startIndex > dt.Rows.Count ? dt.Rows.Count : startIndex;
                int endIndex = startIndex + pSize;
                endIndex = (endIndex) > dt.Rows.Count ? dt.Rows.Count : (endIndex);



                for (int i = startIndex; i < endIndex; i++)
                {
                    sb.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");
                    sb.Append(" <tr>");
                    sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"60\" align=\"left\"  height=\"25\"><strong>用户</strong></td>");
                    sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"120\" align=\"left\"><strong>I P</strong></td>");
                    sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"120\" align=\"left\" ><strong>访问时间</strong></td>");
                    sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"*\" align=\"left\" class=\"zdhh\"><strong>来源：" + Encode(dt.Rows[i]["UrlFrom"]) + "</strong></td>");
                    sb.Append("  </tr>");

                    sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                    // Numbering is i + 1, so it continues across pages; with pSize 10, page 2
                    // starts at 11.
                    sb.Append(" <td align=\"left\" height=25>&nbsp;" + (i + 1) + "</td>");
                    // For the href, the IP is URI-escaped and then HTML-encoded, while the visible
                    // text is only HTML-encoded.
                    sb.Append(" <td align=\"left\" ><a href=\"Vpage.aspx?wid=" + webid + "&ip=" + WebUtility.HtmlEncode(Uri.EscapeDataString(Convert.ToString(dt.Rows[i]["IP"]))) + "\" title=\"追踪该IP\"><span class=\"red14\">" + Encode(dt.Rows[i]["IP"]) + "</span></a></td>");
                    sb.Append(" <td align=\"left\" ><span >" + dt.Rows[i]["ViewTime"] + "</span></td>");
                    sb.Append(" <td align=\"left\" class=\"zdhh\">停留：<a href=\"" + LinkUrl(dt.Rows[i]["UrlPage"]) + "\" target=\"_blank\"><span class=\"red14\">" + Encode(dt.Rows[i]["UrlPage"]) + "</span></a></td>");
                    sb.Append("</tr>");

                    sb.Append("</table><br>");
                }
            }



            return sb.ToString();
        }

        /// <summary>
        /// Convert.ToString turns null or DBNull into an empty string, so missing cells render
        /// blank.
        /// </summary>
        private static string Encode(object value)
        {
            return WebUtility.HtmlEncode(Convert.ToString(value));
        }

        private static string LinkUrl(object value)
        {
            string s = Convert.ToString(value);
            Uri uri;
            // Relative paths, unparsable text and any scheme other than http or https fall back to
            // "#", so only absolute web addresses become live links.
            if (Uri.TryCreate(s, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                return WebUtility.HtmlEncode(s);
            }
            return "#";
        }



    }
}
