/*
 * Builds an XML string for a China map chart: a four-band colour range derived from page-view
 * counts, then one entity per StatItem, keyed by its AreaNo with its PvCount as value. The list
 * must hold at least one item, since its first and last entries are read before anything else.
 */
using System.Collections.Generic;
using System.Security;
using System.Text;
using Stat.Model;

namespace Stat.Report
{
    public class Map_China
    {
        public static string GetXML(List<StatItem> list)
        {
            long L1 = 100;
            long L2 = 500;
            long L3 = 1000;
            long max = 5000000000;
            // When the first and last counts differ, the last count becomes the lowest band edge
            // and the first count plus one the top; each middle edge adds a quarter of the top
            // (integer division). E.g. first 1000, last 10: L1=10, max=1001, L2=260, L3=510. Equal
            // ends, as with a single item, keep the defaults.
            if (list[0].PvCount != list[list.Count - 1].PvCount)
            {

                L1 = list[list.Count - 1].PvCount;
                max = list[0].PvCount + 1;
                L1 = L1 == 0 ? 1 : L1;
                max = max < 10 ? 10 : max;
                L2 = L1 + (max / 4);
                L3 = L2 + (max / 4);
            }

            StringBuilder strXML = new StringBuilder();
            strXML.Append("<map borderColor='005879' fillColor='D7F4FF' labelSepChar=': ' baseFontSize='10' legendPosition='Bottom' >");
            strXML.Append("<colorRange>");
            strXML.Append("<color minValue='0' maxValue='" + L1 + "' displayValue='PV : 小于 " + L1 + " ' color='F0FAFF' />");
            strXML.Append("<color minValue='" + L1 + "' maxValue='" + L2 + "' displayValue='PV :" + L1 + " - " + L2 + " ' color='F9C3C4' />");
            strXML.Append("<color minValue='" + L2 + "' maxValue='" + L3 + "' displayValue='PV :" + L2 + " - " + L3 + " ' color='F47579' />");
            strXML.Append("<color minValue='" + L3 + "' maxValue='" + max + "' displayValue='PV : 大于 " + L3 + " ' color='EE0008' />");
            strXML.Append("</colorRange>");
            strXML.Append("<data>");
            foreach (StatItem l in list)
            {
                strXML.Append("<entity id='" + l.AreaNo + "' value='" + l.PvCount + "' toolText='" + SecurityElement.Escape(l.Name) + "：" + l.PvCount + " PV' />");
            }
            strXML.Append("</data>");
            strXML.Append("</map>");
            return strXML.ToString();
        }
    }
}
