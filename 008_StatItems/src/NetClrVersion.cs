/*
 * Turns numeric .NET CLR version codes on StatItem records into version labels by looking them up
 * in a fixed six-row table. The lookup works the same way as the language one, fills in each
 * item's Name in place, and uses "其他" for any code not in the table.
 */
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Items
{
    public class NetClrVersion
    {
        /// <summary>
        /// 获取映射关系
        /// </summary>
        public static string[,] Get()
        {
            // The keys are sequential and are not the version numbers themselves: code 4 means
            // "3.5" and code 5 means "4.0". Code 0 means not installed.
            string[,] Eno = new string[6, 2];
            Eno[0, 0] = "0";
            Eno[0, 1] = "未安装";
            Eno[1, 0] = "1";
            Eno[1, 1] = "1.1";
            Eno[2, 0] = "2";
            Eno[2, 1] = "2.0";
            Eno[3, 0] = "3";
            Eno[3, 1] = "3.0";
            Eno[4, 0] = "4";
            Eno[4, 1] = "3.5";
            Eno[5, 0] = "5";
            Eno[5, 1] = "4.0";

            return Eno;
        }

        /// <summary>
        /// 识别.NET CLR版本
        /// </summary>
        /// <param name="list">StatItem的List列表</param>
        /// <returns>返回含名称的列表</returns>
        public static List<StatItem> Get(List<StatItem> list)
        {
            foreach (StatItem si in list)
            {
                si.Name = NumberToName(si.ID);
            }
            return list;
        }

        /// <summary>
        /// 将数字转换成名称
        /// </summary>
        private static string NumberToName(int Eno)
        {
            string[,] l = Get();
            // A code outside 0 to 5, such as 6 or -1, keeps this fallback label.
            string rs = "其他";
            for (int i = 0; i < l.GetLength(0); i++)
            {
                // The codes are compared as strings, so ID 2 matches key "2" and gives "2.0".
                if (l[i, 0].ToString() == Eno.ToString())
                {
                    rs = l[i, 1].ToString();
                }
            }
            return rs;
        }
    }
}
