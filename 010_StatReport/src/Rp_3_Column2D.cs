/*
 * Produces column chart XML for one page of a StatItem list: one bar per item, labelled by
 * FormatDomain and coloured from the shared report palette in turn. A null or empty list gives a
 * chart with no bars.
 */
using System.Collections.Generic;
using System.Security;
using System.Text;
using Stat.Model;

namespace Stat.Report
{
    public class Rp_3_Column2D
    {
        public static string GetXML_Domain(List<StatItem> list, int cPage, int pSize, string caption, string xAxisName, string yAxisName, string numberSuffix, int showValues)
        {
            StringBuilder strXML = new StringBuilder();
            strXML.Append("<chart caption='" + caption + "' xAxisName='" + xAxisName + "' yAxisName='" + yAxisName + "' numberSuffix='" + numberSuffix + "' showValues='" + showValues + "'");
            strXML.Append(" palette='2' decimals='2' formatNumberScale='0' useRoundEdges='1'");
            strXML.Append(" alternateHGridColor='FCB541' alternateHGridAlpha='15' divLineColor='FCB541' divLineAlpha='40'");
            strXML.Append(" labelStep='1'");
            strXML.Append(" canvasBorderColor='F7BD62' baseFontColor='000000' lineColor='FCB541' bgColor='FFFFFF' showBorder='0'>");

            if (list != null && list.Count > 0)
            {
                // The page covers indices from (cPage-1)*pSize up to, but not including, that plus
                // pSize, both clamped to Count. E.g. 25 items, cPage 3, pSize 10: indices 20 to
                // 24.
                int fIndex = (cPage - 1) * pSize;
                fIndex = fIndex > list.Count ? list.Count : fIndex;
                int tIndex = fIndex + pSize;
                tIndex = tIndex > list.Count ? list.Count : tIndex;
                string[] colors = Stat.Plugin.Common.RpColor();
                int fm = 0;

                for (int i = fIndex; i < tIndex; i++)
                {
                    // Index 0 is never drawn, so the first page shows at most pSize-1 bars.
                    // Negative indices from a cPage below 1 are skipped here too, so they never
                    // reach the list.
                    if (i > 0)
                    {
                        strXML.Append("  <set label='" + FormatDomain(list[i].Name) + "' value='" + list[i].PvCount + "' color='" + colors[fm].ToString() + "' toolText='" + FormatDomain(list[i].Name) + "：" + list[i].PvCount + " " + numberSuffix + "' />");
                        fm++;
                        // The colour index wraps to 0 on reaching the palette length minus one.
                        fm = fm >= colors.GetLength(0) - 1 ? 0 : fm;
                    }
                }
            }
            strXML.Append("</chart>");

            return strXML.ToString();
        }

        /// <summary>
        /// An empty name gets a fixed placeholder label; any other name is XML-escaped.
        /// </summary>
        private static string FormatDomain(string s)
        {
            if (s == "")
                return "输入域名";
            return SecurityElement.Escape(s);
        }
    }
}
