/*
 * Renders news records as HTML list items. Each item links to /News.aspx by ID and shows the
 * title, then the date part of AddTime in the current culture's short date format.
 */
using System.Collections.Generic;

using System.Text;

using Stat.Model;

namespace Stat.Html
{
    public class News
    {
        public static string Get(IList<Stat.Model.News> list)
        {
            StringBuilder sb = new StringBuilder();
            if (list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    sb.Append("<li><a href=\"/News.aspx?id=" + list[i].ID + "\" >" + list[i].title + " " + list[i].AddTime.ToShortDateString() + "</a></li>");
                }
            }
            return sb.ToString();

        }
    }
}
