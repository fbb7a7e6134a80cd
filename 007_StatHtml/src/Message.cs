/*
 * Renders one page of messages as nested div boxes, each with a running number, encoded title,
 * author, time, content and an optional source block. The running number continues across pages
 * because it starts from the count of messages on earlier pages.
 */
using System.Collections.Generic;
using System.Text;
using System.Web;
using Stat.Model;

namespace Stat.Html
{
    public class Message
    {
        public static string Get(IList<Stat.Model.Message> list, PageInfo pageModel)
        {
            // Offset of the first message on this page; with PageIndex 3 and PageSize 10 it is 20,
            // and the prefix increment in the title makes the first message number 21. Both list
            // and pageModel must be non-null.
            int pageIndex = (pageModel.PageIndex - 1) * pageModel.PageSize;

            StringBuilder html = new StringBuilder();

            for (int i = 0; i < list.Count; i++)
            {
                html.Append("<div class=\"msgBox\">");
                html.Append("<DIV class=\"Circle_Box_1\"></DIV>");
                html.Append("<DIV class=\"Circle_Box_2\"></DIV>");
                html.Append("<DIV class=\"Circle_Box_3\"></DIV>");
                html.Append("<DIV class=\"Circle_Box\">");
                html.Append("<DIV >\t");
                html.Append("<div class=\"msgtitle\">");
                html.Append("<div style=\"width:50%; float:left; text-indent:10px;\"> (" + (++pageIndex) + ") " + HttpUtility.HtmlEncode(list[i].title) + "</div>");
                // AddTime is written with its default string conversion, unlike the encoded text
                // fields around it.
                html.Append("<div style=\"width:49%; float:right;font-weight:12px;\">访客：" + HttpUtility.HtmlEncode(list[i].Author) + " 时间：" + list[i].AddTime + "</div>");
                html.Append("</div>");
                html.Append("<div class=\"msgConten\">");
                html.Append(HttpUtility.HtmlEncode(list[i].content));
                html.Append("</div>");
                html.Append("<div class=\"msgRenew\">");
                // Source is appended with encoding, like the title, author and content.
                if (list[i].Source != null)
                {
                    html.Append(HttpUtility.HtmlEncode(list[i].Source));
                }
                html.Append("</div>\t");
                html.Append("</DIV>");
                html.Append("</DIV>");

                html.Append(" <DIV class=\"Circle_Box_4\"></DIV>");
                html.Append(" <DIV class=\"Circle_Box_5\"></DIV>");
                html.Append(" <DIV class=\"Circle_Box_1\"></DIV>");
                html.Append("</div>");
            }

            return html.ToString();
        }
    }
}
