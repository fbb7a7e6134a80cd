/*
 * Renders search-engine statistics as HTML fragments with a StringBuilder: a summary table across
 * engines, a paged keyword table for one engine, and a list of search-referred visits. In the two
 * StatItem tables the first list element is a totals row, drawn in the blue style without a rank.
 * Later elements are ranked by their list index, with the first three highlighted. Their count
 * cells link to Keyword.aspx or EngineList.aspx, carrying the site id, the two time strings and an
 * engine number, so those pages drill down into one another. GetHref screens referrer URLs before
 * they become link targets, and each table builder returns an empty string when its list is null
 * or too short.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;

using Stat.Items;
using Stat.Model;

namespace Stat.Html
{
    public class Engine
    {        
        /// <summary>
        /// Builds the summary table for all engines, where list[0] holds the totals and each later
        /// item one engine. The table is written only when there are at least two items, so a list
        /// holding just a totals row, an empty list or null gives an empty string. This builder is
        /// not paged: every item becomes a row, and st and et go into the links exactly as given.
        /// </summary>
        public static string Get(IList<Model.StatItem> list, int webid, string st, string et)
        {
            StringBuilder sb = new StringBuilder();

            if (list != null && list.Count > 1)
            {
                sb.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");
                sb.Append(" <tr>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"8%\" align=\"center\"  height=\"25\"><strong>排名</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"12%\" align=\"left\" ><strong>搜索引擎</strong></td>");
                // The keyword-count column appears only when the totals row has keywords. The same
                // list[0] test is repeated for the totals row and for every body row, so the
                // header and each row keep the same number of cells.
                if (list[0].KeyCount > 0)
                {
                    sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"12%\" align=\"left\" ><strong>关键字个数</strong></td>");
                }
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"12%\" align=\"left\" ><strong>搜索次数</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"12%\" align=\"left\" ><strong>I P</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"12%\" align=\"left\" ><strong>独立访客</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"12%\" align=\"left\" ><strong>人均搜索次数</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"*\" align=\"left\" ><strong>份额比例</strong></td>");
                sb.Append("  </tr>");

                for (int i = 0; i < list.Count; i++)
                {
                    // Index 0 is the totals row: a total label in the rank cell, a dash for the
                    // engine name, and a dash instead of a share bar.
                    if (i == 0)
                    {
                        sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                        sb.Append(" <td align=\"center\" height=23 class=\"blud14\">&nbsp;总&nbsp;&nbsp;计&nbsp;</td>");
                        sb.Append(" <td align=\"left\"><span class=\"blud14\">-</span></td>");

                        if (list[0].KeyCount > 0)
                        {
                            // The totals links pass e=0 with an empty k, while body rows pass the
                            // number that EngineToNumber gives for the row's engine name.
                            sb.Append(" <td align=\"left\"><a href=\"Keyword.aspx?wid=" + webid + "&st=" + st + "&et=" + et + "&e=0&k=\" title=\"查看详细\"><span class=\"blud14\">" + list[i].KeyCount + "</span></a></td>");                            
                        }

                        sb.Append(" <td align=\"left\"><a href=\"EngineList.aspx?wid=" + webid + "&st=" + st + "&et=" + et + "&e=0&k=\" title=\"查看详细\"><span class=\"blud14\">" + list[i].PvCount + "</span></a></td>");                        
                        sb.Append(" <td align=\"left\"><span class=\"blud14\">" + list[i].IpCount + "</span></td>");
                        sb.Append(" <td align=\"left\"><span class=\"blud14\">" + list[i].UvCount + "</span></td>");
                        
                        // The "0.0" format keeps one decimal, so a PerPV of 2.46 shows as 2.5.
                        sb.Append(" <td align=\"left\"><span class=\"blud14\">" + list[i].PerPV.ToString("0.0") + "</span></td>");
                        sb.Append(" <td align=\"left\" >&nbsp;-</td>");
                        sb.Append("</tr>");
                    }
                    else
                    {
                        sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                        // Because the totals row takes index 0, the index doubles as the rank.
                        // Ranks 1 to 3 get the red bold style, and from 4 on the number is printed
                        // plain.
                        if (i < 4)
                        {
                            sb.Append(" <td align=\"center\" height=\"23\"><span class=\"red14\"><strong>" + i + "</strong></span></td>");
                        }
                        else
                        {
                            sb.Append(" <td align=\"center\" height=\"23\">" + i + "</td>");
                        }

                        sb.Append(" <td align=\"left\" ><strong>" + list[i].Name + "</strong></td>");

                        if (list[0].KeyCount > 0)
                        {
                            // EngineToNumber converts the row's engine name into the numeric e
                            // query value used by both the keyword-count and search-count links of
                            // that row.
                            sb.Append(" <td align=\"left\" ><a href=\"Keyword.aspx?wid=" + webid + "&st=" + st + "&et=" + et + "&e=" + Stat.Items.Engine.EngineToNumber(list[i].Name) + "&k=\" title=\"查看详细\"><span class=\"red14\">" + list[i].KeyCount + "</span></a></td>");                            
                        }

                        sb.Append(" <td align=\"left\" ><a href=\"EngineList.aspx?wid=" + webid + "&st=" + st + "&et=" + et + "&e=" + Stat.Items.Engine.EngineToNumber(list[i].Name) + "&k=\" title=\"查看详细\"><span class=\"red14\"><strong>" + list[i].PvCount + "</strong></span></a></td>");
                        
                        sb.Append(" <td align=\"left\" ><span class=\"red14\">" + list[i].IpCount + "</span></td>");
                        sb.Append(" <td align=\"left\" ><span class=\"red14\">" + list[i].UvCount + "</span></td>");
                        
                        sb.Append(" <td align=\"left\" ><span class=\"red14\">" + Convert.ToDouble(list[i].PerPV).ToString("0.0") + "</span></td>");
                        // The bar image width in pixels is the share rounded to a whole number. A
                        // share of 37.6 draws a 38-pixel bar beside the label 37.60%.
                        sb.Append(" <td align=\"left\" ><img src=\"Images/bar4.gif\" height=\"10\" width=\"" + Convert.ToInt32(list[i].Percent) + "\" />&nbsp;" + Convert.ToDouble(list[i].Percent).ToString("0.00") + "%</td>");                       
                        
                        sb.Append("</tr>");
                    }
                }
                sb.Append("</table>");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds one page of the keyword table for the engine egid from the full result list.
        /// list[0] is the totals row and later items are keywords ranked by their index. cPage
        /// counts from 1 and pSize is the page size. t1 and t2 are passed through as the st and et
        /// link parameters.
        /// </summary>
        public static string GetKey(IList<Model.StatItem> list, int cPage, int pSize, int webid, int egid, string t1, string t2)
        {
            StringBuilder sb = new StringBuilder();

            if (list != null && list.Count > 0)
            {
                sb.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");
                sb.Append(" <tr>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"8%\" align=\"center\"  height=\"25\"><strong>排名</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"20%\" align=\"left\" ><strong>关键字</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"13%\" align=\"left\" ><strong>搜索次数</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"13%\" align=\"left\" ><strong>I P</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"13%\" align=\"left\" ><strong>独立访客</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"13%\" align=\"left\" ><strong>人均搜索次数</strong></td>");
                sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"20%\" align=\"left\" ><strong>次数比例</strong></td>");
                sb.Append("  </tr>");

                // Worked slice for 45 items with pSize 20: cPage 2 gives st 20 and et 40, and
                // cPage 3 gives 40 to 45. cPage 5 clamps both to 45, so only the header row is
                // written. The totals row at index 0 therefore appears only on page 1.
                int st = (cPage - 1) * pSize;
                st = st > list.Count ? list.Count : st;
                int et = st + pSize;
                et = et > list.Count ? list.Count : et;

                for (int i = st; i < et; i++)
                {
                    if (i == 0)
                    {
                        sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                        sb.Append(" <td align=\"center\" height=23 class=\"blud14\">&nbsp;总&nbsp;&nbsp;计&nbsp;</td>");
                        sb.Append(" <td align=\"left\"><span class=\"blud14\">-</span></td>");
                        sb.Append(" <td align=\"left\"><span class=\"blud14\">" + list[0].PvCount + "</span></td>");
                        sb.Append(" <td align=\"left\"><span class=\"blud14\">" + list[0].IpCount + "</span></td>");
                        sb.Append(" <td align=\"left\"><span class=\"blud14\">" + list[0].UvCount + "</span></td>");
                        sb.Append(" <td align=\"left\"><span class=\"blud14\">" + list[0].PerPV.ToString("0.0") + "</span></td>");
                        // The totals row's share is fixed at 100% instead of being read from the
                        // item, unlike the body rows, which use Percent.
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
                        // The keyword is HTML-encoded for display and URL-encoded for the k
                        // parameter. The URL encoding goes through HttpContext.Current, so this
                        // method needs an active HTTP request.
                        sb.Append(" <td align=\"left\" >" + HttpUtility.HtmlEncode(list[i].EngineKeyword) + "</td>");
                        // The link combines the engine id passed in as egid with this row's
                        // keyword, so the list page receives both the engine and the keyword.
                        sb.Append(" <td align=\"left\" ><a href=\"EngineList.aspx?wid=" + webid + "&st=" + t1 + "&et=" + t2 + "&e=" + egid + "&k=" + HttpContext.Current.Server.UrlEncode(list[i].EngineKeyword) + "\" title=\"详细\"><span class=\"red14\"><strong>" + list[i].PvCount + "</strong></span></a></td>");
                        sb.Append(" <td align=\"left\" ><span class=\"red14\">" + list[i].IpCount + "</span></td>");
                        sb.Append(" <td align=\"left\" ><span class=\"red14\">" + list[i].UvCount + "</span></td>");
                        sb.Append(" <td align=\"left\" ><span class=\"red14\">" + list[i].PerPV.ToString("0.0") + "</span></td>");
                        sb.Append(" <td align=\"left\" ><img src=\"Images/bar4.gif\" height=\"10\" width=\"" + Convert.ToInt32(list[i].Percent) + "\" />&nbsp;" + list[i].Percent.ToString("0.00") + "%</td>");
                        sb.Append("</tr>");
                    }
                }
                sb.Append("</table>");
            }

            return sb.ToString();
        }

        /// <summary>
        /// Renders visit records as one small two-row table each, separated by a line break. The
        /// list is taken as one page already and is not sliced; only the numbering uses paging,
        /// starting at (cPage - 1) * pSize + 1. So cPage 3 with pSize 10 numbers ten records 21 to
        /// 30. A null or empty list gives an empty string.
        /// </summary>
        public static string GetList(List<ViewClick> list, int cPage, int pSize, int webid, string t1, string t2)
        {
            StringBuilder sb = new StringBuilder();

            if (list != null && list.Count > 0)
            {
                int sn = (cPage - 1) * pSize + 1;

                for (int i = 0; i < list.Count; i++)
                {
                    sb.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");
                    sb.Append(" <tr>");
                    sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"38\" align=\"left\"  height=\"25\"><strong>编号</strong></td>");
                    sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"45\" align=\"left\"><strong>引擎</strong></td>");
                    sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"157\" align=\"left\"><strong>关键字</strong></td>");
                    sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"120\" align=\"left\"><strong>用户I P</strong></td>");
                    sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"110\" align=\"left\" ><strong>时间</strong></td>");
                    // Each record's entry URL goes in its own header row, HTML-encoded, so every
                    // record carries a full header.
                    sb.Append("   <td bgcolor=\"#e9f1fa\" width=\"*\" align=\"left\" class=\"zdhh\"><strong>网站入口：" + HttpUtility.HtmlEncode(list[i].CurrentUrl) + "</strong></td>");
                    sb.Append("  </tr>");
                    sb.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                    sb.Append(" <td align=\"left\" height=25>&nbsp;" + sn + "</td>");
                    // EngineId is converted to a string and mapped to an engine display name
                    // through Stat.Items.Engine. The area id below is mapped to a name through
                    // Stat.Items.Area in the same way.
                    sb.Append(" <td align=\"left\" ><span class=\"red14\">" + Stat.Items.Engine.NumberToEngine(list[i].EngineId.ToString()) + "</span></td>");

                    // The keyword links back to Keyword.aspx using this record's own engine id and
                    // the URL-encoded keyword. This needs HttpContext.Current, just as GetKey
                    // does.
                    sb.Append(" <td align=\"left\" ><a href=\"Keyword.aspx?wid=" + webid + "&st=" + t1 + "&et=" + t2 + "&e=" + list[i].EngineId + "&k=" + HttpContext.Current.Server.UrlEncode(list[i].EngineKeyWord) + "\" title=\"查看详细\"><span class=\"red14\">" + HttpUtility.HtmlEncode(list[i].EngineKeyWord) + "</span></a></td>");
                    // The IP is attribute-encoded in the Vpage.aspx link target and HTML-encoded
                    // as the visible text.
                    sb.Append(" <td align=\"left\" ><a href=\"Vpage.aspx?wid=" + webid + "&st=" + t1 + "&et=" + t2 + "&ip=" + HttpUtility.HtmlAttributeEncode(list[i].IP) + "\" title=\"追踪该IP\"><span class=\"red14\">" + HttpUtility.HtmlEncode(list[i].IP) + "</span></a><br/>(" + Stat.Items.Area.NumberToName(list[i].AreaId1.ToString()) + ")</td>");
                    sb.Append(" <td align=\"left\" ><span >" + list[i].ViewTime + "</span></td>");
                    // GetHref decides only the link target, while the text always shows the full
                    // HTML-encoded referrer. A rejected URL is still displayed, but it links to
                    // "#".
                    sb.Append(" <td align=\"left\" class=\"zdhh\">搜索来源：<a href=\"" + GetHref(list[i].LastUrl) + "\" target=\"_blank\"><span class=\"red14\">" + HttpUtility.HtmlEncode(list[i].LastUrl) + "</span></a></td>");
                    sb.Append("</tr>");
                    sb.Append("</table><br>");
                    sn++;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Turns a referrer URL into an href value. Null or empty input comes back unchanged;
        /// because string concatenation turns null into nothing, the result is an empty href. An
        /// absolute http or https URL comes back attribute-encoded. Anything else, such as a string
        /// without a scheme or with another scheme, becomes "#".
        /// </summary>
        internal static string GetHref(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }
            Uri uri;
            // TryCreate with UriKind.Absolute rejects relative or malformed input without
            // throwing, and the scheme check then admits only http and https.
            if (Uri.TryCreate(url, UriKind.Absolute, out uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
                return HttpUtility.HtmlAttributeEncode(url);
            }
            return "#";
        }
    }
}
