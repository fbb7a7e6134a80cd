using System.Web.UI;
using System.Web.UI.WebControls;

namespace Stat.Html
{
    /// <summary>
    /// 文本框（web.config 的 tagMapping 把页面上的 asp:TextBox 换成它）：
    /// Mono 的 HtmlTextWriter 在块元素（如 Panel 的 div）内缩进，多行文本框的 textarea 换行后在文字前写出缩进的制表符，
    /// 浏览器只去掉换行，保存一次文字前就多一个制表符；所以文本框不缩进
    /// </summary>
    public class TextBoxNoTab : TextBox
    {
        protected override void Render(HtmlTextWriter writer)
        {
            int indent = writer.Indent;
            writer.Indent = 0;
            base.Render(writer);
            writer.Indent = indent;
        }
    }
}
