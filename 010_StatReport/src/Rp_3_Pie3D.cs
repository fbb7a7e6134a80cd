/*
 * Produces pie chart XML strings from StatItem lists or DataTables. Each public method repeats one
 * chart header and then writes one set element per row. Rows with a zero value are left out,
 * labels pass through XmlText, the lowest-indexed rows get isSliced='1', and colours cycle through
 * Common.RpColor from a start index that differs per method. DataTable methods read the label from
 * column 1 and the value from column 2. Most methods skip the first row; GetXML_Returnuser skips
 * the last, and GetXML_System chooses by column count.
 */
using System;
using System.Data;
using System.Security;
using System.Text;
using System.Collections.Generic;
using Stat.Model;
using Stat.Plugin;

namespace Stat.Report
{
    /// <summary>
    /// 图表报表基类
    /// </summary>
    public class Rp_3_Pie3D
    {
        /// <summary>
        /// 输出Swf图表数据。
        /// </summary>
        public static string GetXML_Engine(IList<StatItem> dt, string caption, string subcaption,int showValues,string numberSuffix)
        {
            StringBuilder sb = new StringBuilder("");
            // The header is a fixed attribute list. Only caption, subcaption, showValues and
            // numberSuffix come from the arguments, and they are concatenated in as given.
            sb.Append("<chart palette='4' decimals='2' enableSmartLabels='1' enableRotation='0' bgColor='FFFFFF' bgAlpha='100' bgRatio='0,100' bgAngle='360' showBorder='0' startingAngle='70'");
            sb.Append(" caption='" + caption + "' subCaption='" + subcaption + "' baseFontSize ='13' showValues='" + showValues + "' numberSuffix='" + numberSuffix + "' ");
            sb.Append(" captionPadding='3' chartTopMargin='5' chartBottomMargin='5' chartLeftMargin='5' chartRightMargin='5'");
            sb.Append(">");

            if (dt != null && dt.Count > 0)
            {
                string[] color = Common.RpColor();
                int c = 0;
                // Because the loop starts at 1, item 0 never becomes a slice, and a one-item list
                // yields a chart with no sets.
                for (int i = 1; i < dt.Count; i++)
                {
                    // Skipped items still advance c below, so each item's colour depends on its
                    // position, not on how many slices were drawn before it.
                    if (dt[i].PvCount > 0)
                    {
                        // Only positions 1 and 2 can be pulled out of the pie, and only if they
                        // passed the value test.
                        if (i < 3)
                        {
                            // The two branches differ only in the isSliced attribute, so a change
                            // to the label or value format must be made in both.
                            sb.Append("   <set label='" + XmlText(dt[i].Name) + "' value='" + dt[i].PvCount + "' isSliced='1' color='" + color[c].ToString() + "' />");
                        }
                        else
                        {
                            sb.Append("   <set label='" + XmlText(dt[i].Name) + "' value='" + dt[i].PvCount + "' color='" + color[c].ToString() + "' />");
                        }
                    }
                    c++;
                    // Every method here wraps the same way: c resets when it reaches the last
                    // palette index. With 10 colours, a run from 0 goes 0..8 and then returns to
                    // 0.
                    c = c >= color.GetLength(0) - 1 ? 0 : c;
                }
            }
            sb.Append("</chart>");
            return sb.ToString();
        }

        /// <summary>
        /// 输出Swf图表数据。
        /// </summary>
        public static string GetXML_Domain(DataTable dt, string caption, string subcaption, int showValues, string numberSuffix)
        {

            StringBuilder sb = new StringBuilder("");
            sb.Append("<chart palette='4' decimals='2' enableSmartLabels='1' enableRotation='0' bgColor='FFFFFF' bgAlpha='100' bgRatio='0,100' bgAngle='360' showBorder='0' startingAngle='70'");
            // Unlike the other headers, this one adds showLabels='0'.
            sb.Append(" caption='" + caption + "' subCaption='" + subcaption + "' baseFontSize ='13' showLabels='0' showValues='" + showValues + "' numberSuffix='" + numberSuffix + "' ");
            sb.Append(" captionPadding='3' chartTopMargin='5' chartBottomMargin='5' chartLeftMargin='5' chartRightMargin='5'");
            sb.Append(">");

            // The row count is checked before Common.RpColor is called, so an empty table never
            // touches the palette.
            if (dt != null && dt.Rows.Count > 0)
            {
                string[] color = Common.RpColor();
                int c = 0;
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    // Only a cell whose text is exactly "0" is skipped; a decimal stored as 0.00
                    // prints "0.00" and is still charted.
                    if (dt.Rows[i][2].ToString() != "0")
                    {
                        if (i < 3)
                        {
                            // FormatDomain runs before escaping, so its placeholder is escaped
                            // like any other label.
                            sb.Append("   <set label='" + XmlText(FormatDomain(dt.Rows[i][1].ToString())) + "' value='" + dt.Rows[i][2] + "' isSliced='1' color='" + color[c].ToString() + "' />");
                        }
                        else
                        {
                            sb.Append("   <set label='" + XmlText(FormatDomain(dt.Rows[i][1].ToString())) + "' value='" + dt.Rows[i][2] + "' color='" + color[c].ToString() + "' />");
                        }
                    }
                    c++;
                    c = c >= color.GetLength(0) - 1 ? 0 : c;
                }
            }
            sb.Append("</chart>");
            return sb.ToString();
        }

        /// <summary>
        /// Gives an empty domain cell a fixed placeholder label so its slice is not nameless; any
        /// other text is returned unchanged.
        /// </summary>
        private static string FormatDomain(string s)
        {
            // The comparison is against the empty string only, so a value made of spaces is kept
            // as is.
            if (s == "")
            {
                return "输入域名";
            }
            return s;

        }

        /// <summary>
        /// Convert.ToString turns null or DBNull into an empty string. SecurityElement.Escape then
        /// replaces &lt;, &gt;, &amp;, ' and " with entities, so a label cannot close the
        /// single-quoted attribute it sits in.
        /// </summary>
        private static string XmlText(object value)
        {
            return SecurityElement.Escape(Convert.ToString(value));
        }

        /// <summary>
        /// 输出Swf图表数据。
        /// </summary>
        public static string GetXML_TReferer(DataTable dt, string caption, string subcaption, int showValues, string numberSuffix)
        {

            StringBuilder sb = new StringBuilder("");
            sb.Append("<chart palette='4' decimals='2' enableSmartLabels='1' enableRotation='0' bgColor='FFFFFF' bgAlpha='100' bgRatio='0,100' bgAngle='360' showBorder='0' startingAngle='70'");
            sb.Append(" caption='" + caption + "' subCaption='" + subcaption + "' baseFontSize ='13' showValues='" + showValues + "' numberSuffix='" + numberSuffix + "' ");
            sb.Append(" captionPadding='3' chartTopMargin='5' chartBottomMargin='5' chartLeftMargin='5' chartRightMargin='5'");
            sb.Append(">");

            if (dt != null && dt.Rows.Count > 0)
            {
                string[] color = Common.RpColor();
                int c = 0;
                // Row 0 is left out as in GetXML_Domain; with 2 rows, only row 1 can appear.
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i][2].ToString() != "0")
                    {
                        // Here only row 1 is sliced, where the other methods slice rows 1 and 2.
                        if (i < 2)
                        {
                            sb.Append("   <set label='" + XmlText(dt.Rows[i][1]) + "' value='" + dt.Rows[i][2] + "' isSliced='1' color='" + color[c].ToString() + "' />");
                        }
                        else
                        {
                            sb.Append("   <set label='" + XmlText(dt.Rows[i][1]) + "' value='" + dt.Rows[i][2] + "' color='" + color[c].ToString() + "' />");
                        }
                    }
                    c++;
                    c = c >= color.GetLength(0) - 1 ? 0 : c;
                }
            }
            sb.Append("</chart>");
            return sb.ToString();
        }

        /// <summary>
        /// 输出Swf图表数据。
        /// </summary>
        public static string GetXML(List<StatItem> list, string caption, string subcaption, int showValues, string numberSuffix)
        {
            StringBuilder sb = new StringBuilder("");
            sb.Append("<chart palette='4' decimals='2' enableSmartLabels='1' enableRotation='0' bgColor='FFFFFF' bgAlpha='100' bgRatio='0,100' bgAngle='360' showBorder='0' startingAngle='70'");
            sb.Append(" caption='" + caption + "' subCaption='" + subcaption + "' baseFontSize ='13' showValues='" + showValues + "' numberSuffix='" + numberSuffix + "' ");
            sb.Append(" captionPadding='3' chartTopMargin='5' chartBottomMargin='5' chartLeftMargin='5' chartRightMargin='5'");
            sb.Append(">");

            // A list with only one item passes this test, but the loop below starts at 1 and adds
            // nothing.
            if (list != null && list.Count >0)
            {
                string[] color = Common.RpColor();
                // The start colour is random in 0..7, so the colour order differs between calls
                // and the palette needs at least 8 entries.
                int c = new Random().Next(0, 8);
                for (int i = 1; i < list.Count; i++)
                {
                    // Negative counts are excluded along with zero.
                    if (list[i].PvCount > 0)
                    {
                        if (i < 3)
                        {
                            sb.Append("   <set label='" + XmlText(list[i].Name) + "' value='" + list[i].PvCount + "' isSliced='1' color='" + color[c].ToString() + "' />");
                        }
                        else
                        {
                            sb.Append("   <set label='" + XmlText(list[i].Name) + "' value='" + list[i].PvCount + "' color='" + color[c].ToString() + "' />");
                        }
                    }
                    c++;
                    c = c >= color.GetLength(0)-1 ? 0 : c;
                }
            }
            sb.Append("</chart>");
            return sb.ToString();
        }

        /// <summary>
        /// 输出Swf图表数据。
        /// </summary>
        public static string GetXML_System(DataTable dt, string caption, string subcaption,int showValues,string numberSuffix)
        {

            StringBuilder sb = new StringBuilder("");
            sb.Append("<chart palette='4' decimals='2' enableSmartLabels='1' enableRotation='0' bgColor='FFFFFF' bgAlpha='100' bgRatio='0,100' bgAngle='360' showBorder='0' startingAngle='70'");
            sb.Append(" caption='" + caption + "' subCaption='" + subcaption + "' baseFontSize ='13' showValues='" + showValues + "' numberSuffix='" + numberSuffix + "' ");
            sb.Append(" captionPadding='3' chartTopMargin='5' chartBottomMargin='5' chartLeftMargin='5' chartRightMargin='5'");
            sb.Append(">");

            if (dt != null && dt.Rows.Count > 0)
            {
                string[] color = Common.RpColor();
                int c = 0;
                int k = 0;
                // A 7-column table drops row 0. A 4-column table, or any other column count,
                // starts at row 0 because k keeps its initial 0.
                if (dt.Columns.Count == 7)
                {
                    k = 1;//去除第一元素
                }
                else if (dt.Columns.Count == 4)
                {
                    k = 0;
                }
                // The loop bound is the full row count, so the last row is included, unlike
                // GetXML_Returnuser.
                for (int i = k; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i][2].ToString() != "0")
                    {
                        // With k = 0 this test slices rows 0, 1 and 2, so a 4-column table can get
                        // three pulled-out slices instead of two.
                        if (i < 3)
                        {
                            sb.Append("   <set label='" + XmlText(dt.Rows[i][1]) + "' value='" + dt.Rows[i][2] + "' isSliced='1' color='" + color[c].ToString() + "' />");
                        }
                        else
                        {
                            sb.Append("   <set label='" + XmlText(dt.Rows[i][1]) + "' value='" + dt.Rows[i][2] + "' color='" + color[c].ToString() + "' />");
                        }
                    }
                    c++;
                    c = c >= color.GetLength(0) - 1 ? 0 : c;
                }
            }
            sb.Append("</chart>");
            return sb.ToString();
        }


        /// <summary>
        /// 输出Swf图表数据。
        /// </summary>
        public static string GetXML_Resolve(DataTable dt, string caption, string subcaption,int showValues,string numberSuffix)
        {

            StringBuilder sb = new StringBuilder("");
            sb.Append("<chart palette='4' decimals='2' enableSmartLabels='1' enableRotation='0' bgColor='FFFFFF' bgAlpha='100' bgRatio='0,100' bgAngle='360' showBorder='0' startingAngle='70'");
            sb.Append(" caption='" + caption + "' subCaption='" + subcaption + "' baseFontSize ='13' showValues='" + showValues + "' numberSuffix='" + numberSuffix + "' ");
            sb.Append(" captionPadding='3' chartTopMargin='5' chartBottomMargin='5' chartLeftMargin='5' chartRightMargin='5'");
            sb.Append(">");

            if (dt != null && dt.Rows.Count > 0)
            {
                string[] color = Common.RpColor();
                int c = 0;
                // Row 0 is skipped as in most methods, and rows 1 and 2 are sliced when nonzero.
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i][2].ToString() != "0")
                    {
                        if (i < 3)
                        {
                            sb.Append("   <set label='" + XmlText(dt.Rows[i][1]) + "' value='" + dt.Rows[i][2] + "' isSliced='1' color='" + color[c].ToString() + "' />");
                        }
                        else
                        {
                            sb.Append("   <set label='" + XmlText(dt.Rows[i][1]) + "' value='" + dt.Rows[i][2] + "' color='" + color[c].ToString() + "' />");
                        }
                    }
                    c++;
                    c = c >= color.GetLength(0) - 1 ? 0 : c;
                }
            }
            sb.Append("</chart>");
            return sb.ToString();
        }

        /// <summary>
        /// 输出Swf图表数据(回访用户)。
        /// </summary>
        public static string GetXML_Returnuser(DataTable dt, string caption, string subcaption,int showValues,string numberSuffix)
        {

            StringBuilder sb = new StringBuilder("");
            sb.Append("<chart palette='4' decimals='2' enableSmartLabels='1' enableRotation='0' bgColor='FFFFFF' bgAlpha='100' bgRatio='0,100' bgAngle='360' showBorder='0' startingAngle='70'");
            sb.Append(" caption='" + caption + "' subCaption='" + subcaption + "' baseFontSize ='13' showValues='" + showValues + "' numberSuffix='" + numberSuffix + "' ");
            sb.Append(" captionPadding='3' chartTopMargin='5' chartBottomMargin='5' chartLeftMargin='5' chartRightMargin='5'");
            sb.Append(">");

            if (dt != null && dt.Rows.Count > 0)
            {
                string[] color = Common.RpColor();
                // Colours start at palette index 6, so the palette needs at least 7 entries for
                // the first nonzero row's lookup.
                int c = 6;
                // This method drops the last row instead of the first, so rows 0, 1 and 2 can be
                // sliced. For example, 4 rows chart rows 0 to 2 and leave out row 3, and a single
                // row charts nothing.
                for (int i = 0; i < dt.Rows.Count - 1; i++)
                {
                    // The value test and the slicing use the same index i, so a zero row among
                    // rows 0 to 2 simply loses its slice.
                    if (dt.Rows[i][2].ToString() != "0")
                    {
                        if (i < 3)
                        {
                            sb.Append("   <set label='" + XmlText(dt.Rows[i][1]) + "' value='" + dt.Rows[i][2] + "' isSliced='1' color='" + color[c].ToString() + "' />");
                        }
                        else
                        {
                            sb.Append("   <set label='" + XmlText(dt.Rows[i][1]) + "' value='" + dt.Rows[i][2] + "' color='" + color[c].ToString() + "' />");
                        }
                    }
                    c++;
                    c = c >= color.GetLength(0) - 1 ? 0 : c;
                }
            }
            sb.Append("</chart>");
            return sb.ToString();
        }
        /// <summary>
        /// 输出Swf图表数据（通信运营）。
        /// </summary>
        public static string GetXML_Tele(DataTable dt, string caption, string subcaption,int showValues,string numberSuffix)
        {

            StringBuilder sb = new StringBuilder("");
            sb.Append("<chart palette='4' decimals='2' enableSmartLabels='1' enableRotation='0' bgColor='FFFFFF' bgAlpha='100' bgRatio='0,100' bgAngle='360' showBorder='0' startingAngle='70'");
            sb.Append(" caption='" + caption + "' subCaption='" + subcaption + "' baseFontSize ='13' showValues='" + showValues + "' numberSuffix='" + numberSuffix + "' ");
            sb.Append(" captionPadding='3' chartTopMargin='5' chartBottomMargin='5' chartLeftMargin='5' chartRightMargin='5'");
            sb.Append(">");

            if (dt != null && dt.Rows.Count > 0)
            {
                string[] color = Common.RpColor();
                // The start index is 4; with 10 colours the order runs 4 to 8 and then wraps to 0.
                int c = 4;
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i][2].ToString() != "0")
                    {
                        if (i < 3)
                        {
                            // color[c] is read only inside the nonzero branch, so a palette
                            // shorter than 5 entries fails at the first nonzero row rather than at
                            // the loop start.
                            sb.Append("   <set label='" + XmlText(dt.Rows[i][1]) + "' value='" + dt.Rows[i][2] + "' isSliced='1' color='" + color[c].ToString() + "' />");
                        }
                        else
                        {
                            sb.Append("   <set label='" + XmlText(dt.Rows[i][1]) + "' value='" + dt.Rows[i][2] + "' color='" + color[c].ToString() + "' />");
                        }
                    }
                    c++;
                    c = c >= color.GetLength(0) - 1 ? 0 : c;
                }
            }
            sb.Append("</chart>");
            return sb.ToString();
        }
        /// <summary>
        /// 输出Swf图表数据(省份)。
        /// </summary>
        public static string GetXML_Province(DataTable dt, string caption, string subcaption,int showValues,string numberSuffix)
        {

            StringBuilder sb = new StringBuilder("");
            sb.Append("<chart palette='4' decimals='2' enableSmartLabels='1' enableRotation='0' bgColor='FFFFFF' bgAlpha='100' bgRatio='0,100' bgAngle='360' showBorder='0' startingAngle='70'");
            sb.Append(" caption='" + caption + "' subCaption='" + subcaption + "' baseFontSize ='13' showValues='" + showValues + "' numberSuffix='" + numberSuffix + "' ");
            sb.Append(" captionPadding='3' chartTopMargin='5' chartBottomMargin='5' chartLeftMargin='5' chartRightMargin='5'");
            sb.Append(">");

            if (dt != null && dt.Rows.Count > 0)
            {
                string[] color = Common.RpColor();
                // The start index is 5; with 10 colours, rows 1 to 4 use indexes 5 to 8 and row 5
                // wraps to index 0.
                int c = 5;
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i][2].ToString() != "0")
                    {
                        if (i < 3)
                        {
                            sb.Append("   <set label='" + XmlText(dt.Rows[i][1]) + "' value='" + dt.Rows[i][2] + "' isSliced='1' color='" + color[c].ToString() + "' />");
                        }
                        else
                        {
                            sb.Append("   <set label='" + XmlText(dt.Rows[i][1]) + "' value='" + dt.Rows[i][2] + "' color='" + color[c].ToString() + "' />");
                        }
                    }
                    c++;
                    c = c >= color.GetLength(0) - 1 ? 0 : c;
                }
            }
            sb.Append("</chart>");
            return sb.ToString();
        }

        /// <summary>
        /// 输出Swf图表数据（语言）。
        /// </summary>
        public static string GetXML_Lang(DataTable dt, string caption, string subcaption,int showValues,string numberSuffix)
        {

            StringBuilder sb = new StringBuilder("");
            sb.Append("<chart palette='4' decimals='2' enableSmartLabels='1' enableRotation='0' bgColor='FFFFFF' bgAlpha='100' bgRatio='0,100' bgAngle='360' showBorder='0' startingAngle='70'");
            sb.Append(" caption='" + caption + "' subCaption='" + subcaption + "' baseFontSize ='13' showValues='" + showValues + "' numberSuffix='" + numberSuffix + "' ");
            sb.Append(" captionPadding='3' chartTopMargin='5' chartBottomMargin='5' chartLeftMargin='5' chartRightMargin='5'");
            sb.Append(">");

            if (dt != null && dt.Rows.Count > 0)
            {
                string[] color = Common.RpColor();
                // This method starts at index 0 like GetXML_Engine, so the same rows get the same
                // colours in both charts.
                int c = 0;
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i][2].ToString() != "0")
                    {
                        if (i < 3)
                        {
                            sb.Append("   <set label='" + XmlText(dt.Rows[i][1]) + "' value='" + dt.Rows[i][2] + "' isSliced='1' color='" + color[c].ToString() + "' />");
                        }
                        else
                        {
                            sb.Append("   <set label='" + XmlText(dt.Rows[i][1]) + "' value='" + dt.Rows[i][2] + "' color='" + color[c].ToString() + "' />");
                        }
                    }
                    c++;
                    c = c >= color.GetLength(0) - 1 ? 0 : c;
                }
            }
            sb.Append("</chart>");
            return sb.ToString();
        }

        /// <summary>
        /// 输出Swf图表数据。
        /// </summary>
        public static string GetXML_ColorDep(DataTable dt, string caption, string subcaption,int showValues,string numberSuffix)
        {

            StringBuilder sb = new StringBuilder("");
            sb.Append("<chart palette='4' decimals='2' enableSmartLabels='1' enableRotation='0' bgColor='FFFFFF' bgAlpha='100' bgRatio='0,100' bgAngle='360' showBorder='0' startingAngle='70'");
            sb.Append(" caption='" + caption + "' subCaption='" + subcaption + "' baseFontSize ='13' showValues='" + showValues + "' numberSuffix='" + numberSuffix + "' ");
            sb.Append(" captionPadding='3' chartTopMargin='5' chartBottomMargin='5' chartLeftMargin='5' chartRightMargin='5'");
            sb.Append(">");

            if (dt != null && dt.Rows.Count > 0)
            {
                string[] color = Common.RpColor();
                int c = 0;
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    // The zero test is textual, as in GetXML_Domain, so only cells printing
                    // exactly "0" are dropped.
                    if (dt.Rows[i][2].ToString() != "0")
                    {
                        if (i < 3)
                        {
                            sb.Append("   <set label='" + XmlText(dt.Rows[i][1]) + "' value='" + dt.Rows[i][2] + "' isSliced='1' color='" + color[c].ToString() + "' />");
                        }
                        else
                        {
                            sb.Append("   <set label='" + XmlText(dt.Rows[i][1]) + "' value='" + dt.Rows[i][2] + "' color='" + color[c].ToString() + "' />");
                        }
                    }
                    c++;
                    c = c >= color.GetLength(0) - 1 ? 0 : c;
                }
            }
            sb.Append("</chart>");
            return sb.ToString();
        }

        /// <summary>
        /// 输出Swf图表数据（世界排名）。
        /// </summary>
        public static string GetXML_Alexa(DataTable dt, string caption, string subcaption,int showValues,string numberSuffix)
        {

            StringBuilder sb = new StringBuilder("");
            sb.Append("<chart palette='4' decimals='2' enableSmartLabels='1' enableRotation='0' bgColor='FFFFFF' bgAlpha='100' bgRatio='0,100' bgAngle='360' showBorder='0' startingAngle='70'");
            sb.Append(" caption='" + caption + "' subCaption='" + subcaption + "' baseFontSize ='13' showValues='" + showValues + "' numberSuffix='" + numberSuffix + "' ");
            sb.Append(" captionPadding='3' chartTopMargin='5' chartBottomMargin='5' chartLeftMargin='5' chartRightMargin='5'");
            sb.Append(">");

            if (dt != null && dt.Rows.Count > 0)
            {
                string[] color = Common.RpColor();
                // The start index is 7. With a palette of exactly 8 colours, the first slice uses
                // color[7] and the next lookup wraps to color[0].
                int c = 7;
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    if (dt.Rows[i][2].ToString() != "0")
                    {
                        if (i < 3)
                        {
                            sb.Append("   <set label='" + XmlText(dt.Rows[i][1]) + "' value='" + dt.Rows[i][2] + "' isSliced='1' color='" + color[c].ToString() + "' />");
                        }
                        else
                        {
                            sb.Append("   <set label='" + XmlText(dt.Rows[i][1]) + "' value='" + dt.Rows[i][2] + "' color='" + color[c].ToString() + "' />");
                        }
                    }
                    c++;
                    c = c >= color.GetLength(0) - 1 ? 0 : c;
                }
            }
            sb.Append("</chart>");
            return sb.ToString();
        }
    }
}
