/*
 * Turns an hourly DataTable into one XML graph string. Each row becomes a set element labelled by
 * column 0 plus the 时 suffix and valued by column 1, coloured by walking the Common.RpColor
 * palette. A null table gives only the opening and closing graph tags.
 */
using System.Data;
using System.Text;
using Stat.Plugin;

namespace Stat.Report
{
    /// <summary>
    /// 折线面积报表基类
    /// </summary>
    public class Rp_2_SLine
    {

        /// <summary>
        /// 输出Swf图表数据(小时报表)。
        /// </summary>
        public static string GetXML_vHour(DataTable dt, string caption, string xAxisName, string yAxisName,int decimalPrecision,int formatNumberScale)
        {
            StringBuilder sb = new StringBuilder("");
            sb.Append("<graph caption='" + caption + "' xAxisName='" + xAxisName + "' yAxisName='" + yAxisName + "' decimalPrecision='" + decimalPrecision + "' formatNumberScale='" + formatNumberScale + "'>");

            if (dt != null)
            {
                string[] color = Common.RpColor();
                int c = 0;
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    sb.Append("<set name='" + dt.Rows[i][0].ToString() + " 时' value='" + dt.Rows[i][1].ToString() + "' color='" + color[c].ToString() + "' />");
                    c++;
                    // The index wraps when it reaches the palette's last index, so with N colours
                    // c runs 0..N-2.
                    c = c >= color.GetLength(0) - 1 ? 0 : c;                    
                }
            }
            sb.Append("</graph>");
            return sb.ToString();
        }

    }
}
