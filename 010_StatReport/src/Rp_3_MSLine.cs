/*
 * Builds multi-series line chart XML. Each method writes the same chart attributes, then a
 * categories block, then three datasets whose i-th set lines up with the i-th category, then a
 * styles block for the caption and subcaption font. GetXML_vHour plots 24 hourly points of ViewDay
 * counts, and GetXML_OnLine plots StatItem counts for every item after the first. When its list is
 * too short, either method still returns a complete chart element holding only attributes and
 * styles.
 */
using System.Collections.Generic;
using System.Security;
using System.Text;
using Stat.Model;

namespace Stat.Report
{
    public class Rp_3_MSLine
    {
        public static string GetXML_vHour(List<ViewDay> list, string caption, string subcaption, int showValues)
        {
            StringBuilder strXML = new StringBuilder();
            strXML.Append("<chart caption='" + caption + "' subcaption='" + subcaption + "' lineThickness='2' showValues='" + showValues + "' formatNumberScale='0' anchorRadius='2'");
            strXML.Append(" divLineIsDashed='1' showAlternateHGridColor='1'");
            strXML.Append(" shadowAlpha='40' labelStep='1' numvdivlines='5' bgColor='FFFFFF' bgAngle='270' bgAlpha='10,10'");
            strXML.Append(" alternateHGridAlpha='5' alternateHGridColor='CC3300' divLineColor='CC3300' divLineAlpha='20' ");
            strXML.Append(" captionPadding='3' chartTopMargin='5' chartBottomMargin='10' chartLeftMargin='10' chartRightMargin='10'");
            strXML.Append(" canvasBorderColor='FFCEBD' baseFontColor='000000' bgColor='FFFFFF' showBorder='0'>");

            // At least 24 entries are needed because every loop reads indices 0 to 23. With fewer,
            // no categories or datasets are written, and entries past index 23 are ignored.
            if (list != null && list.Count > 23)
            {
                strXML.Append("<categories >");
                // Category labels are the hour numbers 0 to 23 with an hour suffix; they are not
                // taken from the data.
                for (int i = 0; i < 24; i++)
                {
                    strXML.Append("<category label='" + i + "时' />");
                }
                strXML.Append("</categories>");

                // Each dataset loop must cover the same 0 to 23 range as the categories loop,
                // since the chart pairs sets and categories by position.
                strXML.Append("<dataset seriesName='P V' color='1D8BD1' anchorBorderColor='1D8BD1' anchorBgColor='1D8BD1'>");
                for (int i = 0; i < 24; i++)
                {
                    strXML.Append("\t<set value='" + list[i].pvCount + "'");
                    strXML.Append(" toolText='" + i + "时：共 " + list[i].pvCount + " PV' />");
                }
                strXML.Append("\t</dataset>");

                strXML.Append("<dataset seriesName='I P' color='F1683C' anchorBorderColor='F1683C' anchorBgColor='F1683C'>");
                for (int i = 0; i < 24; i++)
                {
                    strXML.Append("\t<set value='" + list[i].ipCount + "'");
                    strXML.Append(" toolText='" + i + "时：共 " + list[i].ipCount + " IP' />");
                }
                strXML.Append("</dataset>");

                // The third series plots timCount; its tooltip also reports otimCount as the
                // number of those visits that were return visits.
                strXML.Append("<dataset seriesName='来访次数' color='DBDC25' anchorBorderColor='DBDC25' anchorBgColor='DBDC25'>");
                for (int i = 0; i < 24; i++)
                {
                    strXML.Append("\t<set value='" + list[i].timCount + "'");
                    strXML.Append(" toolText='" + i + "时：共 " + list[i].timCount + " 次来访，其中 " + list[i].otimCount + " 次是回访' />");
                }
                strXML.Append("</dataset>");
            }
            // The styles block is appended whether or not data was written. It defines one
            // 14-point caption font and applies it to both caption and subcaption.
            strXML.Append("\t<styles>  ");
            strXML.Append("\t\t<definition>");
            strXML.Append("\t\t\t<style name='CaptionFont' type='font' size='14'/>");
            strXML.Append("\t\t</definition>");
            strXML.Append("\t\t<application>");
            strXML.Append("\t\t\t<apply toObject='CAPTION' styles='CaptionFont' />");
            strXML.Append("\t\t\t<apply toObject='SUBCAPTION' styles='CaptionFont' />");
            strXML.Append("\t\t</application>");
            strXML.Append("\t</styles>");
            strXML.Append("</chart>");

            return strXML.ToString();
        }

        /// <summary>
        /// Item 0 is skipped in every loop, so at least two items are needed for any data. E.g.
        /// four items give three categories and three points in each series.
        /// </summary>
        public static string GetXML_OnLine(List<StatItem> list, string caption, string subcaption, int showValues)
        {
            StringBuilder strXML = new StringBuilder();
            strXML.Append("<chart caption='" + caption + "' subcaption='" + subcaption + "' lineThickness='2' showValues='" + showValues + "' formatNumberScale='0' anchorRadius='2'");
            strXML.Append(" divLineIsDashed='1' showAlternateHGridColor='1'");
            strXML.Append(" shadowAlpha='40' labelStep='1' numvdivlines='5' bgColor='FFFFFF' bgAngle='270' bgAlpha='10,10'");
            strXML.Append(" alternateHGridAlpha='5' alternateHGridColor='CC3300' divLineColor='CC3300' divLineAlpha='20' ");
            strXML.Append(" captionPadding='3' chartTopMargin='5' chartBottomMargin='10' chartLeftMargin='10' chartRightMargin='10'");
            strXML.Append(" canvasBorderColor='FFCEBD' baseFontColor='000000' bgColor='FFFFFF' showBorder='0'>");

            if (list != null && list.Count > 1)
            {
                strXML.Append("<categories >");
                for (int i = 1; i < list.Count; i++)
                {
                    // Category labels and tooltips use the XML-escaped Name, while the counts are
                    // inserted as numbers.
                    strXML.Append("<category label='" + SecurityElement.Escape(list[i].Name) + "' />");
                }
                strXML.Append("</categories>");

                // All three series loops run over the same 1 to Count-1 range as the categories;
                // changing one range alone would misalign points and labels.
                strXML.Append("<dataset seriesName='P V' color='1D8BD1' anchorBorderColor='1D8BD1' anchorBgColor='1D8BD1'>");
                for (int i = 1; i < list.Count; i++)
                {
                    strXML.Append("\t<set value='" + list[i].PvCount + "'");
                    strXML.Append(" toolText='" + SecurityElement.Escape(list[i].Name) + "：共 " + list[i].PvCount + " PV' />");
                }
                strXML.Append("\t</dataset>");

                strXML.Append("<dataset seriesName='I P' color='F1683C' anchorBorderColor='F1683C' anchorBgColor='F1683C'>");
                for (int i = 1; i < list.Count; i++)
                {
                    strXML.Append("\t<set value='" + list[i].IpCount + "'");
                    strXML.Append(" toolText='" + SecurityElement.Escape(list[i].Name) + "：共 " + list[i].IpCount + " IP' />");
                }
                strXML.Append("</dataset>");

                // The third series is UvCount, described in its tooltip as unique visitors.
                strXML.Append("<dataset seriesName='U V' color='2AD62A' anchorBorderColor='2AD62A' anchorBgColor='2AD62A'>");
                for (int i = 1; i < list.Count; i++)
                {
                    strXML.Append("\t<set value='" + list[i].UvCount + "'");
                    strXML.Append(" toolText='" + SecurityElement.Escape(list[i].Name) + "：共 " + list[i].UvCount + " 独立访客' />");
                }
                strXML.Append("</dataset>");
            }
            // This is the same style block as in GetXML_vHour, but with a 12-point caption font.
            strXML.Append("\t<styles>  ");
            strXML.Append("\t\t<definition>");
            strXML.Append("\t\t\t<style name='CaptionFont' type='font' size='12'/>");
            strXML.Append("\t\t</definition>");
            strXML.Append("\t\t<application>");
            strXML.Append("\t\t\t<apply toObject='CAPTION' styles='CaptionFont' />");
            strXML.Append("\t\t\t<apply toObject='SUBCAPTION' styles='CaptionFont' />");
            strXML.Append("\t\t</application>");
            strXML.Append("\t</styles>");
            strXML.Append("</chart>");

            return strXML.ToString();
        }

    }
}
