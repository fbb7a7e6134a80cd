/*
 * Maps integer browser codes of StatItem records to browser labels. Get() builds a 25-row
 * code-to-label table, and Get(list) overwrites each item's Name from its ID. NumberToName
 * rebuilds the table for every item and scans all rows, keeping the label of the last row that
 * matches.
 */
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Items
{
    public class Browser
    {
        /// <summary>
        /// 浏览器
        /// </summary>
        /// <returns></returns>
        public static string[,] Get()
        {
			// Row index and code differ only in row 0, which holds code -1. There is no code 0, so
			// ID 0 and ID -1 both end up as 其他: ID 0 through the fallback and ID -1 through the
			// table.
			string[,] dic = new string[25 , 2]; 
 
            dic[0, 0] = "-1";
            dic[0, 1] = "其他";
            dic[1, 0] = "1";
            dic[1, 1] = "MSIE 5";
            dic[2, 0] = "2";
            dic[2, 1] = "Netscape";
            dic[3, 0] = "3";
            dic[3, 1] = "Opera";
            dic[4, 0] = "4";
            dic[4, 1] = "Maxthon";
            dic[5, 0] = "5";
            dic[5, 1] = "Firefox";
            dic[6, 0] = "6";
            dic[6, 1] = "MSIE 6";
            dic[7, 0] = "7";
            dic[7, 1] = "MSIE 7";
            dic[8, 0] = "8";
            dic[8, 1] = "MSIE 8";
            dic[9, 0] = "9";
            dic[9, 1] = "NOKIAN";
            dic[10, 0] = "10";
            dic[10, 1] = "WGET";
            dic[11, 0] = "11";
            dic[11, 1] = "BREW-APPLET";
            dic[12, 0] = "12";
            dic[12, 1] = "CHROME";
            dic[13, 0] = "13";
            dic[13, 1] = "APPLEWEBKIT";
            dic[14, 0] = "14";
            dic[14, 1] = "MSIE 4";
            dic[15, 0] = "15";
            dic[15, 1] = "GOOGLEBOT";
            dic[16, 0] = "16";
            dic[16, 1] = "SONYERICSSON";
            dic[17, 0] = "17";
            dic[17, 1] = "OPENWARE";
            dic[18, 0] = "18";
            dic[18, 1] = "MSIE 10";
            dic[19, 0] = "19";
            dic[19, 1] = "搜狗浏览器";
            dic[20, 0] = "20";
            dic[20, 1] = "HW-C5600";
            dic[21, 0] = "21";
            dic[21, 1] = "360浏览器";
            dic[22, 0] = "22";
            dic[22, 1] = "腾讯TT";
            dic[23, 0] = "23";
            dic[23, 1] = "NOKIA6300";
            dic[24, 0] = "24";
            dic[24, 1] = "MSIE 9";
            return dic;
        }

        /// <summary>
        /// 数字线换成浏览器名称
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<StatItem> Get(List<StatItem> list)
        {
            foreach (StatItem item in list)
            {
                // Only ID is read and Name is replaced, so repeating the pass over the same list
                // gives the same names.
                item.Name = NumberToName(item.ID);
            }
            return list;
        }


        /// <summary>
        /// 把浏览器类型对应的数字线转为名称
        /// </summary>
        /// <param name="Eno"></param>
        /// <returns></returns>
        private static string NumberToName(int Eno)
        {
            var xwlx = Get();
            string title = "其他";
            for (int i = 0; i < xwlx.GetLength(0); i++)
            {
                // The scan does not stop at a match; since codes are unique, the result is the
                // same. Example: ID 12 becomes "12", matches row 12, and yields CHROME.
                if (xwlx[i, 0].ToString() == Eno.ToString())
                {
                    title = xwlx[i, 1].ToString();
                }
            }
            return title;
        }
    }
}
