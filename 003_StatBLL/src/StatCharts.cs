/*
 * Produces HTML that embeds a Flash chart or map. RenderChart builds a FlashVars string and writes
 * it into both an object element and a nested embed element. RenderMap delegates to it with the
 * same arguments. Data reaches the player either inline as XML or as a URL to fetch, never both.
 */
using System.Text;
using System.Web;

namespace Stat.BLL
{
    /// <summary>
    /// 输出报表图表(Flash图表,数据为Stat.Report生成的XML)
    /// </summary>
    public class StatCharts
    {
        /// <summary>
        /// 输出嵌入图表的HTML
        /// </summary>
        /// <param name="chartSWF">图表swf文件</param>
        /// <param name="strURL">数据地址(strXML为空时使用)</param>
        /// <param name="strXML">图表数据XML</param>
        /// <param name="chartId">图表ID</param>
        /// <param name="chartWidth">宽</param>
        /// <param name="chartHeight">高</param>
        /// <param name="debugMode">调试模式</param>
        /// <param name="registerWithJS">是否注册到JS</param>
        public static string RenderChart(string chartSWF, string strURL, string strXML, string chartId, string chartWidth, string chartHeight, bool debugMode, bool registerWithJS)
        {
            StringBuilder vars = new StringBuilder();
            // Width, height and id are appended as given; the whole string is attribute-encoded
            // only after all pairs are added.
            vars.Append("chartWidth=" + chartWidth + "&chartHeight=" + chartHeight);
            vars.Append("&debugMode=" + (debugMode ? "1" : "0") + "&registerWithJS=" + (registerWithJS ? "1" : "0"));
            vars.Append("&DOMId=" + chartId);
            // A null or empty strXML selects the URL path. For example, strXML "" with strURL
            // "data.aspx?id=1" appends &dataURL=data.aspx%3fid%3d1.
            if (string.IsNullOrEmpty(strXML))
            {
                vars.Append("&dataURL=" + HttpUtility.UrlEncode(strURL));
            }
            else
            {
                vars.Append("&dataXML=" + HttpUtility.UrlEncode(strXML));
            }
            // URL encoding first keeps any & or = inside the data from splitting FlashVars pairs.
            // Attribute encoding then lets the string sit inside a double-quoted attribute.
            string flashVars = HttpUtility.HtmlAttributeEncode(vars.ToString());
            string swf = HttpUtility.HtmlAttributeEncode(chartSWF);

            StringBuilder sb = new StringBuilder();
            sb.Append("<!-- 图表 " + HttpUtility.HtmlEncode(chartId) + " -->");
            // The same movie and FlashVars values appear twice. The object element with its
            // classid serves ActiveX-based browsers, and the embed element serves plugin-based
            // ones.
            sb.Append("<object classid=\"clsid:d27cdb6e-ae6d-11cf-96b8-444553540000\" width=\"" + chartWidth + "\" height=\"" + chartHeight + "\" id=\"" + chartId + "\">");
            sb.Append("<param name=\"allowScriptAccess\" value=\"always\" />");
            sb.Append("<param name=\"movie\" value=\"" + swf + "\" />");
            sb.Append("<param name=\"FlashVars\" value=\"" + flashVars + "\" />");
            sb.Append("<param name=\"quality\" value=\"high\" />");
            sb.Append("<param name=\"wmode\" value=\"transparent\" />");
            sb.Append("<embed src=\"" + swf + "\" FlashVars=\"" + flashVars + "\" quality=\"high\" wmode=\"transparent\" width=\"" + chartWidth + "\" height=\"" + chartHeight + "\" name=\"" + chartId + "\" allowScriptAccess=\"always\" type=\"application/x-shockwave-flash\" />");
            sb.Append("</object>");
            return sb.ToString();
        }
    }

    /// <summary>
    /// 输出地图(Flash地图,数据为Stat.Report生成的XML)
    /// </summary>
    public class StatMaps
    {
        /// <summary>
        /// 输出嵌入地图的HTML,参数同StatCharts.RenderChart
        /// </summary>
        public static string RenderMap(string mapSWF, string strURL, string strXML, string mapId, string mapWidth, string mapHeight, bool debugMode, bool registerWithJS)
        {
            // Maps use the same player markup, so every argument passes straight through.
            return StatCharts.RenderChart(mapSWF, strURL, strXML, mapId, mapWidth, mapHeight, debugMode, registerWithJS);
        }
    }
}
