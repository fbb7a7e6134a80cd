/*
 * Renders one page of online visitors as an HTML table, slicing the full list by page number and
 * page size. Each row links the IP to a tracking page for the given site id and wires a
 * client-side GetInfo call for details. A null or empty list gives an empty string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Stat.Model;

namespace Stat.Html
{
    /// <summary>
    /// 在线访客
    /// </summary>
    public class OnLine
    {
        public static string Get(IList<Online> list, int webid, int cPage, int pSize)
        {
            StringBuilder h = new StringBuilder();

            if (list != null && list.Count > 0)
            {
                h.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");

                h.Append(" <tr>");
                h.Append("   <td bgcolor=\"#e9f1fa\" width=\"12%\" align=\"left\"  height=\"25\"><strong>用户编号</strong></td>");
                h.Append("   <td bgcolor=\"#e9f1fa\" width=\"20%\" align=\"left\"><strong>上网 IP 地址</strong></td>");
                h.Append("   <td bgcolor=\"#e9f1fa\" width=\"20%\" align=\"left\" ><strong>国家/地区</strong></td>");
                h.Append("   <td bgcolor=\"#e9f1fa\" width=\"*\" align=\"left\" ><strong>详细地址</strong></td>");
                h.Append("  </tr>");


                // The page window is clamped to the list: with 45 items and pSize 20, page 3 gives
                // rows 40 to 44 and page 5 gives none, leaving only the header.
                int st = (cPage - 1) * pSize;
                st = st > list.Count ? list.Count : st;

                int et = st + pSize;
                et = (et > list.Count) ? list.Count : et;

                for (int i = st; i < et; i++)
                {
                    h.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                    // Row numbers and element ids use the index in the whole list, so ipIndex_ and
                    // ipShow_ ids stay unique and numbering continues across pages.
                    h.Append(" <td align=\"left\" height=23>&nbsp;" + (i + 1) + "</td>");
                    h.Append(" <td align=\"left\" id=\"ipIndex_" + i + "\" ><a href=\"" + HttpUtility.HtmlAttributeEncode("Vpage.aspx?wid=" + webid + "&ip=" + HttpUtility.UrlEncode(list[i].IP)) + "\" title=\"追踪该IP\" ><span class=\"red14\">" + HttpUtility.HtmlEncode(list[i].IP) + "</span></a></td>");
                    h.Append(" <td align=\"left\" ><span class=\"red14\">" + HttpUtility.HtmlEncode(list[i].Area) + "</span></td>");

                    // The IP is first escaped as a JavaScript string literal and then as an HTML
                    // attribute, matching the order the browser undoes them: attribute decoding
                    // first, then script parsing.
                    h.Append(" <td align=\"left\" id=\"ipShow_" + i + "\" ><a href=\"javascript:void(0);\" onClick=\"GetInfo('" + HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(list[i].IP)) + "',this);\">查看详细</a></td>");
                    h.Append("</tr>");
                }

                h.Append("</table>");
            }

            return h.ToString();
        }

        /// <summary>
        /// Returns a fixed placeholder text for a null or empty str and str otherwise; ip plays no
        /// part.
        /// </summary>
        private static string GetIpInfo(string str, string ip)
        {
            if (str == null || str.Length == 0)
            {
                string info = "未知";
                return info;
            }

            return str;
        }
    }
}
