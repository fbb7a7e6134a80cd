/*
 * Renders notice records as HTML list items, each linking to /Notice.Aspx by ID with its title as
 * the text; an empty list yields an empty string.
 */
using System.Collections.Generic;

using System.Text;
using Stat.Model;

namespace Stat.Html
{
   public class Notify
    {
       public static string Get(IList<Stat.Model.Notify> list)
       {
           StringBuilder sb = new StringBuilder();
           if (list.Count > 0)
           {
               for (int i = 0; i < list.Count; i++)
               {
                   sb.Append("<li><a href=\"/Notice.Aspx?id=" + list[i].ID + "\">" + list[i].title + "</a></li>");
               }
           }
           return sb.ToString();
       }


    }
}
