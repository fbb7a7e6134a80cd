/*
 * Builds dual-axis combination chart XML for one page of ViewDay records. A page window [a, i) is
 * computed first and bounds all three loops, so the category labels, the pvCount column series and
 * the ipCount area series line up point for point. The column series carries colours and a tooltip
 * with both counts. A fixed style block then gives tooltips an HTML font.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Stat.Model;
using Stat.Plugin;

namespace Stat.Report
{
    public class Rp_3_Combi2DDY
    {
        /// <summary>
        /// 输出Swf图表数据。
        /// </summary>
        public static string GetXML_vDay(List<ViewDay> list, string caption, string subcaption,string pyAxisName,string syAxisName,string numberSuffix,string sNumberSuffix, int showValues,int pageIndex,int pageSize)
        {
            // Start and end of the page window are each clamped to the list size; e.g. pageIndex
            // 2, pageSize 10 and 15 items give a=10, i=15, m=5.
            int a = (pageIndex - 1)*pageSize;
            a = a > list.Count ? list.Count : a;
            int i = a + pageSize;
            i = i > list.Count ? list.Count : i;
            int m=i-a;

            StringBuilder sb = new StringBuilder("");
            sb.Append("<chart palette='2' caption='" + caption + "' subCaption='" + subcaption + "' showValues='" + showValues + "' divLineDecimalPrecision='1'");
            sb.Append(" limitsDecimalPrecision='1' PYAxisName='" + pyAxisName + "' SYAxisName='" + syAxisName + "' formatNumberScale='0'");
            sb.Append(" numberSuffix='" + numberSuffix + "' sNumberSuffix ='" + sNumberSuffix + "'");
            sb.Append(" captionPadding='3' chartTopMargin='5' chartBottomMargin='10' chartLeftMargin='5' chartRightMargin='5' ");
            sb.Append(" alternateHGridColor='FCB541' alternateHGridAlpha='15' divLineColor='FCB541' divLineAlpha='40'");
            sb.Append(" canvasBorderColor='F7BD62' baseFontColor='000000' bgColor='FFFFFF' showBorder='0'>");

            // With fewer than two items the chart gets no categories or datasets, only the style
            // block.
            if (list != null && list.Count>1)
            {
                sb.Append("<categories>");

                for (int n = a; n < i; n++)
                {
                    // Item 0 of the whole list is never charted. The same test in each of the
                    // three loops keeps both series the same length as the categories.
                    if (n != 0)
                    {
                        // Label detail shrinks as the page grows: up to 10 points show
                        // year/month/day, 11 to 20 show month/day, and more show the day alone. m
                        // counts the window before item 0 is dropped.
                        if (m <= 10)
                        {
                            sb.Append("<category label='" + list[n].vYear + "/" + list[n].vMonth + "/" + list[n].vDay + "' />");
                        }
                        else if (m > 10 && m <= 20)
                        {
                            sb.Append("<category label='" + list[n].vMonth + "/" + list[n].vDay + "' />");
                        }
                        else
                            sb.Append("<category label='" + list[n].vDay + "' />");
                    }
                }
                sb.Append("</categories>");

                sb.Append("<dataset seriesName='P V'>");
                string[] color = Common.RpColor();
                // The start colour is random in 0..9, so the palette must hold at least 10 entries
                // for the first lookup.
                int c = new Random().Next(0, 10);
                for (int n = a; n < i; n++)
                {
                    if (n != 0)
                    {
                        sb.Append("<set value='" + list[n].pvCount + "'");
                        sb.Append(" color='" + color[c].ToString() + "'");
                        sb.Append(" toolText='" + list[n].vMonth + "月" + list[n].vDay + "日：");
                        sb.Append(list[n].pvCount + " (P V) / ");
                        sb.Append(list[n].ipCount + " (I P) ");
                        sb.Append("'  />");
                        c++;
                        c = c >= color.GetLength(0) - 1 ? 0 : c;
                    }
                }
                sb.Append("</dataset>");

                sb.Append("<dataset seriesName='I P' renderAs='Area' parentYAxis='P'>");
                for (int n = a; n < i; n++)
                {
                    if (n != 0)
                    {
                        sb.Append("<set value='" + list[n].ipCount + "' />");
                    }
                }
                sb.Append("</dataset>");
            }
            sb.Append(" <styles>");
            sb.Append(" <definition>");
            sb.Append("    <style name='myHTMLFont' type='font' isHTML='1' color='FF5904' />");
            sb.Append(" </definition>");
            sb.Append("  <application>");
            sb.Append("     <apply toObject='TOOLTIP' styles='myHTMLFont' />");
            sb.Append("  </application>");
            sb.Append(" </styles>");
            sb.Append("</chart>");
            return sb.ToString();
        }

    }
}
