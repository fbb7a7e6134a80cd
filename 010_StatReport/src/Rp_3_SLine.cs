/*
 * Builds single-series line chart XML from a StatItem list. Each point is labelled with its Name
 * plus ':00', and a fixed styles block follows that animates the div lines and grid and shadows
 * the data labels. A null list yields only the chart attributes and styles.
 */
using System.Collections.Generic;
using System.Security;
using System.Text;
using Stat.Model;

namespace Stat.Report
{
    public class Rp_3_SLine
    {
        public static string GetXML_vHour(List<StatItem> list, string caption, string subcaption, string xAxisName, string yAxisName, int yAxisMinValue, string numberSuffix , int showValues)
        {
            StringBuilder strXML = new StringBuilder();
            strXML.Append("<chart caption='" + caption + "' subcaption='" + subcaption + "' xAxisName='" + xAxisName + "' yAxisName='" + yAxisName + "' yAxisMinValue='" + yAxisMinValue + "'  numberSuffix='" + numberSuffix + "' showValues='" + showValues + "'");
            strXML.Append(" alternateHGridColor='FCB541' alternateHGridAlpha='15' divLineColor='FCB541' divLineAlpha='40'");
            // A labelStep of 2 shows every second x-axis label.
            strXML.Append(" labelStep='2'");
            strXML.Append(" canvasBorderColor='F7BD62' baseFontColor='000000' lineColor='FCB541' bgColor='FFFFFF' showBorder='0'>");

            if (list != null)
            {
                string[] colors = Stat.Plugin.Common.RpColor();
                int fm = 0;

                for (int i = 0; i < list.Count; i++)
                {
                    // A point is written when its count is non-zero or it lies before the last two
                    // items, so only trailing zero counts are dropped. With 24 items, indices 0 to
                    // 21 always appear, and 22 and 23 appear only if non-zero. A single item
                    // appears only if non-zero.
                    if (list[i].PvCount != 0 || i <= (list.Count - 3))
                    {
                        strXML.Append("  <set label='" + SecurityElement.Escape(list[i].Name) + ":00' value='" + list[i].PvCount + "' color='" + colors[fm].ToString() + "' toolText='" + SecurityElement.Escape(list[i].Name) + "时 流量：" + list[i].PvCount + " " + numberSuffix + "' />");
                    }
                    // The colour index advances even for dropped items, so colours stay tied to
                    // list position. It wraps to 0 on reaching the palette length minus one.
                    fm++;
                    fm = fm >= colors.GetLength(0) - 1 ? 0 : fm;
                }
            }
            strXML.Append("<styles>");
            strXML.Append(" <definition>");
            strXML.Append("    <style name='Anim1' type='animation' param='_xscale' start='0' duration='1' />");
            strXML.Append("    <style name='Anim2' type='animation' param='_alpha' start='0' duration='0.6' />");
            strXML.Append("    <style name='DataShadow' type='Shadow' alpha='40'/>");
            strXML.Append(" </definition>");
            strXML.Append("<application>");
            strXML.Append("    <apply toObject='DIVLINES' styles='Anim1' />");
            strXML.Append("    <apply toObject='HGRID' styles='Anim2' />");
            strXML.Append("    <apply toObject='DATALABELS' styles='DataShadow,Anim2' />");
            strXML.Append("</application>");
            strXML.Append("</styles>");
            strXML.Append("</chart>");

            return strXML.ToString();
        }
    }
}
