/*
 * Maps integer operating-system codes of StatItem records to labels. Get() builds a 32-row table,
 * with code -1 for 其他 in row 0 and codes 1 to 31 in rows 1 to 31. Get(list) overwrites each item's
 * Name from its ID. NumberToName rebuilds the table for every item and scans every row, falling
 * back to 其他. Inside namespace Stat.Items the name OperatingSystem resolves to this class before
 * System.OperatingSystem, but a file importing both namespaces must qualify it.
 */
using System;
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Items
{
    public class OperatingSystem
    {
        /// <summary>
        ///  操作系统
        /// </summary>
        /// <returns></returns>
        public static string[,] Get()
        {
			// The size must equal the number of rows filled below, since NumberToName calls
			// ToString on column 0 of every row.
			string[,] dic = new string[32, 2];
            dic[0, 0] = "-1";
            dic[0, 1] = "其他";
            dic[1, 0] = "1";
            dic[1, 1] = "Windows 98";
            dic[2, 0] = "2";
            dic[2, 1] = "Windows ME";
            dic[3, 0] = "3";
            dic[3, 1] = "Windows 2000";
            dic[4, 0] = "4";
            dic[4, 1] = "Windows 2003";
            dic[5, 0] = "5";
            dic[5, 1] = "UNIX";
            dic[6, 0] = "6";
            dic[6, 1] = "Linux";
            dic[7, 0] = "7";
            dic[7, 1] = "SunOS";
            dic[8, 0] = "8";
            dic[8, 1] = "Windows XP";
            dic[9, 0] = "9";
            dic[9, 1] = "Windows Vista";
            dic[10, 0] = "10";
            dic[10, 1] = "Windows 7";
            dic[11, 0] = "11";
            dic[11, 1] = "NOKIAN";
            dic[12, 0] = "12";
            dic[12, 1] = "Wget";
            dic[13, 0] = "13";
            dic[13, 1] = "BREW-Applet";
            dic[14, 0] = "14";
            dic[14, 1] = "Windows CE";
            dic[15, 0] = "15";
            dic[15, 1] = "Opera";
            dic[16, 0] = "16";
            dic[16, 1] = "Windows 8";
            dic[17, 0] = "17";
            dic[17, 1] = "NokiaN76";
            dic[18, 0] = "18";
            dic[18, 1] = "NokiaE72-1";
            dic[19, 0] = "19";
            dic[19, 1] = "NokiaE71";
            dic[20, 0] = "20";
            dic[20, 1] = "NokiaE66";
            dic[21, 0] = "21";
            dic[21, 1] = "NokiaN97";
            dic[22, 0] = "22";
            dic[22, 1] = "SonyEricsson";
            dic[23, 0] = "23";
            dic[23, 1] = "OpenWare";
            dic[24, 0] = "24";
            dic[24, 1] = "AppleWebKit";
            dic[25, 0] = "25";
            dic[25, 1] = "Nokia5530";
            dic[26, 0] = "26";
            dic[26, 1] = "Nokia7310c";
            dic[27, 0] = "27";
            dic[27, 1] = "HW-C5600";
            dic[28, 0] = "28";
            dic[28, 1] = "Googlebot";
            dic[29, 0] = "29";
            dic[29, 1] = "NOKIA6300";
            dic[30, 0] = "30";
            dic[30, 1] = "NOKIAN82";

            // Code 31 is the last row; a new entry goes in row 32, with the size raised to 33.
            dic[31, 0] = "31";
            dic[31, 1] = "Windows NT 95";
            return dic;
        }

        /// <summary>
        /// 数字线换成操作系统名称
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<StatItem> Get(List<StatItem> list)
        {
            foreach (StatItem item in list)
            {
                // The list is changed in place and returned as the same object.
                item.Name = NumberToName(item.ID);
            }
            return list;
        }


        /// <summary>
        /// 把操作系统对应的数字线转为名称
        /// </summary>
        /// <param name="Eno"></param>
        /// <returns></returns>
        private static string NumberToName(int Eno)
        {
            var xwlx = Get();
            string title = "其他";
            for (int i = 0; i < xwlx.GetLength(0); i++)
            {
                // Example: ID 10 becomes "10", matches row 10, and yields Windows 7, while ID 0
                // matches no row and yields 其他.
                if (xwlx[i, 0].ToString() == Eno.ToString())
                {
                    title = xwlx[i, 1].ToString();
                }
            }
            return title;
        }
    }
}
