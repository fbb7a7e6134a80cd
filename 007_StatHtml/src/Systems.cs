/*
 * Builds the radio-button choices for the counter display style: three image styles p1 to p3 shown
 * with /img/1.gif to /img/3.gif, then three text styles t1 to t3.
 */
using System.Text;
using Stat.Model;

namespace Stat.Html
{
    public class Systems
    {
        public static string GetShowStype()
        {
            StringBuilder str = new StringBuilder();
            str.Append("<strong>图片样式：</strong><br />");
            for (int i = 1; i < 4; i++)
            {
                str.Append("<input type=\"radio\" name=\"ShowStype\" value=\"p" + i + "\" />");
                str.Append("<img src=\"/img/" + i + ".gif\" />");
            }

            str.Append("<br /><strong>文本样式：</strong><br />");
            // t1 is checked by default; the count beside t2 is fixed sample text.
            str.Append("<input type=\"radio\" name=\"ShowStype\" value=\"t1\" checked=\"checked\" />");
            str.Append("空（什么都不显示）");
 
            str.Append("<input type=\"radio\" name=\"ShowStype\" value=\"t2\" />");
            str.Append("总访问量：154256 次"); 

            str.Append("<input type=\"radio\" name=\"ShowStype\" value=\"t3\" />");
            str.Append("站长统计");

            
            return str.ToString();
        }
    }
}
