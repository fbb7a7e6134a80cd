/*
 * Maps the integer codes 0 and 1 of one statistic to display labels. Get() builds the
 * code-to-label table. Get(list) rewrites each item through NumberToName, which rebuilds the table
 * and scans it, falling back to 其他 for any other code.
 */
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Items
{
    public class Alexa
    {
        /// <summary>
        /// Alexa插件
        /// </summary>
        /// <returns></returns>
        public static string[,] Get()
        {
            string[,] dic = new string[2, 2];
            dic[0, 0] = "0";
            dic[0, 1] = "未安装";
            dic[1, 0] = "1";
            dic[1, 1] = "已安装";
            return dic;
        }

        /// <summary>
        /// 数字线换成Alexa插件名称
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<StatItem> Get(List<StatItem> list)
        {
            // Items are changed in place and the same list is returned; an empty list passes
            // through unchanged.
            foreach (StatItem item in list)
            {
                item.Name = NumberToName(item.ID);
            }
            return list;
        }


        /// <summary>
        /// 把Alexa插件对应的数字线转为名称
        /// </summary>
        /// <param name="Eno"></param>
        /// <returns></returns>
        private static string NumberToName(int Eno)
        {
            var xwlx = Get();
            string title = "其他";
            for (int i = 0; i < xwlx.GetLength(0); i++)
            {
                // The int is turned into a string to match column 0. For ID 1, "1" fails against
                // "0", matches "1", and yields 已安装.
                if (xwlx[i, 0].ToString() == Eno.ToString())
                {
                    title = xwlx[i, 1].ToString();
                }
            }
            return title;
        }
    }
}
