/*
 * Maps integer colour-depth codes of StatItem records to labels such as 16位. It builds the table,
 * rewrites each item's Name, and finds the label by a linear scan, with 其他 as the fallback.
 */
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Items
{
    public class ColorDepth
    {
        /// <summary>
        /// 颜色深度
        /// </summary>
        /// <returns></returns>
        public static string[,] Get()
        {
			string[,] dic = new string[8, 2]; 
 
            // Codes are not in row order, and lookup matches the value in column 0 rather than the
            // row index. So ID 1 yields 16位 from row 3, while row 1 holds code 6 for 4位.
            dic[0, 0] = "-1";
            dic[0, 1] = "其他";
            dic[1, 0] = "6";
            dic[1, 1] = "4位";
            dic[2, 0] = "5";
            dic[2, 1] = "8位";
            dic[3, 0] = "1";
            dic[3, 1] = "16位";
            dic[4, 0] = "2";
            dic[4, 1] = "24位";
            dic[5, 0] = "3";
            dic[5, 1] = "32位";
            dic[6, 0] = "4";
            dic[6, 1] = "64位";
            dic[7, 0] = "7";
            dic[7, 1] = "0";
            return dic;
        }

        /// <summary>
        /// 数字线换成颜色深度名称
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<StatItem> Get(List<StatItem> list)
        {
            foreach (StatItem item in list)
            {
                item.Name = NumberToName(item.ID);
            }
            return list;
        }


        /// <summary>
        /// 把颜色深度对应的数字线转为名称
        /// </summary>
        /// <param name="Eno"></param>
        /// <returns></returns>
        private static string NumberToName(int Eno)
        {
            var xwlx = Get();
            string title = "其他";
            for (int i = 0; i < xwlx.GetLength(0); i++)
            {
                // Every row is checked. ID 0, which has no row, and any ID outside -1 to 7 stay at
                // 其他.
                if (xwlx[i, 0].ToString() == Eno.ToString())
                {
                    title = xwlx[i, 1].ToString();
                }
            }
            return title;
        }
    }
}
