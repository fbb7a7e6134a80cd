/*
 * Turns a list of link records into HTML fragments in four styles: bare image links, image links
 * in captioned boxes, a script block that feeds items to a PImgPlayer object, and plain text
 * links. Each method walks the list in order and places each record's URL, name and image path
 * into the markup as given. An empty list gives an empty string, except in GetImg_Js.
 */
using System.Collections.Generic;

using System.Text;
using Stat.Model;

namespace Stat.Html
{
    public class FrendLink
    {

        /// <summary>
        /// img_w and img_h become the width and height attributes of every image.
        /// </summary>
        public static string GetImg(IList<FriendLink> list, int img_w, int img_h)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                sb.Append("<a href=\"" + list[i].LinkURL + "\" target=\"_blank\" title=\"" + list[i].LinkName + "\"><img src=\"" + list[i].LinkImgPath + "\" border=0 width=" + img_w + " height=" + img_h + " alt=\"" + list[i].LinkName + "\"></a>");
            }
            return sb.ToString();

        }


        public static string GetImg_Txt(IList<FriendLink> list, int img_w, int img_h)
        {
            StringBuilder sb = new StringBuilder();


            for (int i = 0; i < list.Count; i++)
            {
                sb.Append("<div class=\"zzs_img_box\">");

                sb.Append("<div style=\"clear:both;\">");
                sb.Append("<a href=\"" + list[i].LinkURL + "\" target=\"_blank\" title=\"" + list[i].LinkName + "\"><img src=\"" + list[i].LinkImgPath + "\" border=0 width=" + img_w + " height=" + img_h + " alt=\"" + list[i].LinkName + "\"></a>");
                // The caption repeats the link name under the image, inside the outer zzs_img_box
                // div.
                sb.Append("</div><div style=\"clear:both; margin-top:4px;\">" + list[i].LinkName + "</div>");
                sb.Append("</div>");
            }
            return sb.ToString();
        }

        public static string GetImg_Js(IList<FriendLink> list, int img_w, int img_h)
        {
            StringBuilder sb = new StringBuilder();
            // This div id must match the first argument to PImgPlayer.init below. With an empty
            // list, the div and the init call are still written, just with no items added.
            sb.Append("<div id=\"imgADPlayer2\"></div>");

            sb.Append("<SCRIPT>");
            for (int i = 0; i < list.Count; i++)
            {
                sb.Append("PImgPlayer.addItem(\"" + list[i].LinkName + "\", \"" + list[i].LinkURL + "\", \"" + list[i].LinkImgPath + "\");");
            }
            sb.Append("PImgPlayer.init(\"imgADPlayer2\", " + img_w + "," + img_h + ");");
            sb.Append("</SCRIPT>");
            return sb.ToString();
        }

        public static string GetText(IList<FriendLink> list)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                sb.Append("<a href=\"" + list[i].LinkURL + "\" target=\"_blank\" title=\"" + list[i].LinkName + "\">" + list[i].LinkName + "</a>");
            }
            return sb.ToString();

        }
    }
}
