/*
 * Joins navigation entries into one line of links that open in a new window, using Source as the
 * target and title as the text. A " | " goes between neighbours but not after the last link, so
 * three entries read "A | B | C", and an empty list gives an empty string.
 */
using System.Text;
using System.Collections.Generic;

using Stat.Items;
using Stat.Model;

namespace Stat.Html
{
    public class Navigate
    {
        public static string Get(IList<Model.Navigate> list)
        {
            StringBuilder sb = new StringBuilder();
            if (list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    sb.Append("<a href=\"" + list[i].Source + "\" target=\"_blank\">" + list[i].title + "</a>");

                    if (i != list.Count - 1)
                    {
                        sb.Append(" | ");
                    }
                }
            }
            return sb.ToString();
        }      
    }
}
