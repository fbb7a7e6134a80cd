/*
 * Renders per-hour traffic figures as an HTML table string: a fixed header row, then one row per
 * ViewDay item, with the item's list position taken as the hour of day. Each row shows page views,
 * IPs, distinct visitors, new visitors, visit and return-visit counts, average PV and a percentage
 * bar. A null or empty list yields an empty string rather than an empty table.
 */
using System.Collections.Generic;
using System.Text;
using Stat.Model;

namespace Stat.Html
{
    public class HourList
    {
        public static string Get(List<ViewDay> list)
        {

            StringBuilder str = new StringBuilder();

            if (list != null && list.Count > 0)
            {

                str.Append(" <table bgcolor=\"#cedfef\" border=\"0\" cellpadding=\"0\" cellspacing=\"1\" width=\"100%\" class=\"padding\">");

                str.Append(" <tr>");
                str.Append("   <td bgcolor=\"#e9f1fa\" width=\"14%\" align=\"center\"  height=\"25\">&nbsp;<strong>小 时 段</strong></td>");
                str.Append("   <td bgcolor=\"#e9f1fa\" width=\"10%\" align=\"right\" ><strong>PV</strong>&nbsp;</td>");
                str.Append("   <td bgcolor=\"#e9f1fa\" width=\"10%\" align=\"right\" ><strong>IP</strong>&nbsp;</td>");
                str.Append("   <td bgcolor=\"#e9f1fa\" width=\"10%\" align=\"right\" ><strong>独立访客</strong>&nbsp;</td>");
                str.Append("   <td bgcolor=\"#e9f1fa\" width=\"10%\" align=\"right\" ><strong>新访客</strong>&nbsp;</td>");
                str.Append("   <td bgcolor=\"#e9f1fa\" width=\"10%\" align=\"right\" ><strong>访问次数</strong>&nbsp;</td>");
                str.Append("   <td bgcolor=\"#e9f1fa\" width=\"10%\" align=\"right\" ><strong>回访次数</strong>&nbsp;</td>");
                str.Append("   <td bgcolor=\"#e9f1fa\" width=\"10%\" align=\"right\" ><strong>人均PV</strong>&nbsp;</td>");
                str.Append("    <td bgcolor=\"#e9f1fa\" width=\"*\" align=\"left\"  >&nbsp;<strong>PV比例</strong></td>");
                str.Append("  </tr>");

                // The row label comes from the index, not from the item, so the list must be
                // ordered from hour 0 upward; i = 9 gives "9：00- -10：00", and a 24-item list ends
                // at "23：00- -24：00".
                for (int i = 0; i < list.Count; i++)
                {
                    str.Append("<tr bgcolor=\"#FFFFFF\" onmouseover=\"this.style.backgroundColor='#EEF3F9';\" onmouseout=\"this.style.backgroundColor='#FFFFFF';\">");
                    str.Append(" <td align=\"center\" height=23>" + i + "：00" + "- -" + (i + 1) + "：00</td>");
                    // Counts are appended with their default string conversion; only AVG and
                    // Percent are given explicit formats.
                    str.Append(" <td align=\"right\" height=20><span class=\"red14\">" + list[i].pvCount + "</span></td>");
                    str.Append(" <td align=\"right\" height=20><span class=\"red14\">" + list[i].ipCount + "</span></td>");
                    str.Append(" <td align=\"right\" height=20><span class=\"red14\">" + list[i].cusCount + "</span></td>");
                    str.Append(" <td align=\"right\" height=20>" + list[i].newCount + "</td>");
                    str.Append(" <td align=\"right\">" + list[i].timCount + "</td>");
                    str.Append(" <td align=\"right\">" + list[i].otimCount + "</td>");
                    str.Append(" <td align=\"right\" height=20>" + list[i].AVG.ToString("0.0") + "</td>");
                    // Percent is used twice: rounded to a whole number as the bar image width in
                    // pixels, and with two decimals as the label, so 37.46 draws a 37-pixel bar
                    // labelled 37.46%.
                    str.Append(" <td align=\"left\" height=20><img src=\"Images/bar4.gif\" height=\"10\" width=\"" + list[i].Percent.ToString("0") + "\" />"+ list[i].Percent.ToString("0.00") + "%</td>");
                    str.Append("</tr>");
                  
                }

                str.Append("</table>");
            }

            return str.ToString();

        }

    }
}
