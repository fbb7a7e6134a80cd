/*
 * Renders one page of visits that arrived from outside the site, as a stack of two-row tables with
 * one table per visit. Get slices the full list by page. Each table shows the in-site entry URL, a
 * running number counted from 1, the visitor IP linked to Vpage.aspx, the view time and the
 * external referrer. GetHref and GetFrom split the two uses of the referrer: GetHref chooses the
 * link target and GetFrom the displayed text.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Web;

using Stat.Model;

namespace Stat.Html
{
    public class OnReferer
    {
        public static string Get(List<ViewClick> list, int webid, int cPage, int pSize)
        {
            StringBuilder sb = new StringBuilder();

            if (list != null && list.Count > 0)
            {
                // cPage counts from 1. With pSize 10 over 25 visits, page 3 covers indexes 20 to
                // 24. A page past the end clamps to an empty range, and because tables are written
                // only per visit, the result is then an empty string.
                int st = (cPage - 1) * pSize;
                st = st > list.Count ? list.Count : st;
                int et = st + pSize;
                et = et > list.Count ? list.Count : et;

                for (int i = st; i < et; i++)
                {
                    sb.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");
                    sb.Append(" <tr>");
                    sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"40\" align=\"left\"  height=\"25\"><strong>编号</strong></td>");
                    sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"120\" align=\"left\"><strong>I P</strong></td>");
                    sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"120\" align=\"left\" ><strong>时间</strong></td>");
                    sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"*\" align=\"left\" class=\"zdhh\"><strong>站内入口：" + HttpUtility.HtmlEncode(list[i].CurrentUrl) + "</strong></td>");
                    sb.Append("  </tr>");
                    sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                    // Numbering uses the absolute list index, so page 3 of 10 continues from 21
                    // instead of restarting at 1.
                    sb.Append(" <td align=\"left\" height=25>&nbsp;" + (i + 1) + "</td>");
                    // Unlike the search lists, this IP link carries only the site id and the IP,
                    // with no time range.
                    sb.Append(" <td align=\"left\" ><a href=\"Vpage.aspx?wid=" + webid + "&ip=" + HttpUtility.HtmlAttributeEncode(list[i].IP) + "\" title=\"追踪该IP\" > <span class=\"red14\">" + HttpUtility.HtmlEncode(list[i].IP) + "</span></a></td>");
                    sb.Append(" <td align=\"left\" ><span >" + list[i].ViewTime + "</span></td>"); 
                    sb.Append(" <td align=\"left\" class=\"zdhh\">外部来源：<a href=\"" + GetHref(list[i].LastUrl) + "\" target=\"_blank\"><span class=\"red14\">" + HttpUtility.HtmlEncode(GetFrom(list[i].LastUrl)) + "</span></a></td>");
                    sb.Append("</tr>");
                    sb.Append("</table><br>");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Works the same way as Engine.GetHref: null or empty input comes back unchanged, an
        /// absolute http or https URL comes back attribute-encoded, and anything else becomes "#".
        /// </summary>
        private static string GetHref(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                return HttpUtility.HtmlAttributeEncode(url);
            }
            return "#";
        }

        /// <summary>
        /// Null and empty referrers both get the same fixed placeholder label. Any other value is
        /// returned unchanged, and the caller HTML-encodes it.
        /// </summary>
        private static string GetFrom(string o)
        {
            if (o == null)
            {
                return "用户直接输入网址 or 书签";
            }
            else if (o == "")
            {
                return "用户直接输入网址 or 书签";
            }
            else
            {
                return o;
            }
        }
    }
}
