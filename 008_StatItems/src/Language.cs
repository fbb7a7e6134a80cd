/*
 * Turns the numeric language codes on StatItem records into readable labels. Get() builds a fixed
 * table that pairs each code, held as a string, with its label. Get(list) sends each item's ID
 * through NumberToName, which scans that table and falls back to "其他" when no code matches. Items
 * are changed in place, so the caller's list holds the names afterwards.
 */
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Items
{
    public class Language
    {
        /// <summary>
        /// 获取映射关系
        /// </summary>
        public static string[,] Get()
        {
            // The array has 45 rows and 2 columns: column 0 holds the code and column 1 the label.
            // Adding a language means raising the first size too, or the new assignment throws
            // IndexOutOfRangeException.
            string[,] Eno = new string[45, 2];
            // Code -1 has the same label as the fallback in NumberToName, so -1 and any unknown
            // code show the same name. No row uses code 0.
            Eno[0, 0] = "-1";
            Eno[0, 1] = "其他";
            Eno[1, 0] = "1";
            Eno[1, 1] = "简体中文(zh-cn 或 zh)";
            Eno[2, 0] = "2";
            Eno[2, 1] = "繁体中文(zh-tw)";
            Eno[3, 0] = "3";
            Eno[3, 1] = "英语(en 或 en-gb)";
            Eno[4, 0] = "4";
            Eno[4, 1] = "英语(en-us)";
            Eno[5, 0] = "5";
            Eno[5, 1] = "丹麦语(da-dk)";
            Eno[6, 0] = "6";
            Eno[6, 1] = "荷兰语(nl-nl 或 nl)";
            Eno[7, 0] = "7";
            Eno[7, 1] = "芬兰语(fi-fi)";
            Eno[8, 0] = "8";
            Eno[8, 1] = "法语(fr-fr 或 fr)";
            Eno[9, 0] = "9";
            Eno[9, 1] = "德语(de-de)";
            Eno[10, 0] = "10";
            Eno[10, 1] = "意大利语(it-it 或 it)";
            Eno[11, 0] = "11";
            Eno[11, 1] = "日语(ja-jp 或 ja)";
            Eno[12, 0] = "12";
            Eno[12, 1] = "朝鲜语(ko-kr 或 ko)";
            Eno[13, 0] = "13";
            Eno[13, 1] = "挪威语(nb-no)";
            Eno[14, 0] = "14";
            Eno[14, 1] = "葡萄牙语(pt-br)";
            Eno[15, 0] = "15";
            Eno[15, 1] = "西班牙语(es-es)";
            Eno[16, 0] = "16";
            Eno[16, 1] = "西班牙语（美）(es-us)";
            Eno[17, 0] = "17";
            Eno[17, 1] = "瑞典语(sv-se)";
            Eno[18, 0] = "18";
            Eno[18, 1] = "繁体中文(zh-hk)";
            Eno[19, 0] = "19";
            Eno[19, 1] = "梵文（印度）(ta-in)";
            Eno[20, 0] = "20";
            Eno[20, 1] = "英语（加拿大）(en-ca)";
            Eno[21, 0] = "21";
            Eno[21, 1] = "土耳其语(tr-tr)";
            Eno[22, 0] = "22";
            Eno[22, 1] = "英语（爱尔兰）(en-ie)";
            Eno[23, 0] = "23";
            Eno[23, 1] = "阿拉伯语（沙特阿拉伯）(ar-sa)";
            Eno[24, 0] = "24";
            Eno[24, 1] = "阿拉伯语（约旦）(ar-jo)";
            Eno[25, 0] = "25";
            Eno[25, 1] = "法语（比利时）(fr-be)";
            Eno[26, 0] = "26";
            Eno[26, 1] = "阿拉伯语（埃及）(ar-eg)";
            Eno[27, 0] = "27";
            Eno[27, 1] = "阿拉伯语（科威特）(ar-kw)";
            Eno[28, 0] = "28";
            Eno[28, 1] = "en-sg(en-sg)";
            Eno[29, 0] = "29";
            Eno[29, 1] = "法语（加拿大）(fr-ca)";
            Eno[30, 0] = "30";
            Eno[30, 1] = "en-my(en-my)";
            Eno[31, 0] = "31";
            Eno[31, 1] = "阿拉伯语（摩洛哥）(ar-ma)";
            Eno[32, 0] = "32";
            Eno[32, 1] = "en-securid(en-securid)";
            Eno[33, 0] = "33";
            Eno[33, 1] = "英语（南非）(en-za)";
            Eno[34, 0] = "34";
            Eno[34, 1] = "拉脱维亚(lv-lv)";
            Eno[35, 0] = "35";
            Eno[35, 1] = "俄语(ru-ru 或 ru)";
            Eno[36, 0] = "36";
            Eno[36, 1] = "罗马尼亚语(ro)";
            Eno[37, 0] = "37";
            Eno[37, 1] = "印尼(id-ID 或 id)";
            Eno[38, 0] = "38";
            Eno[38, 1] = "泰国(th-TH 或 th)";
            Eno[39, 0] = "39";
            Eno[39, 1] = "en-nz";
            Eno[40, 0] = "40";
            Eno[40, 1] = "en-au";
            Eno[41, 0] = "41";
            Eno[41, 1] = "es-ar";
            Eno[42, 0] = "42";
            Eno[42, 1] = "fr-ch";
            Eno[43, 0] = "43";
            Eno[43, 1] = "es-ve";
            Eno[44, 0] = "44";
            Eno[44, 1] = "ie-ee";

            return Eno;
        }

        /// <summary>
        /// 识别语言
        /// </summary>
        /// <param name="list">StatItem的List列表</param>
        /// <returns>返回含名称的列表</returns>
        public static List<StatItem> Get(List<StatItem> list)
        {
            // Each StatItem is changed in place and the same list object is returned. An empty
            // list comes back unchanged, and a null list throws when foreach starts.
            foreach (StatItem si in list)
            {
                // Only Name is written, and ID is left as it was.
                si.Name = NumberToName(si.ID);
            }
            return list;
        }

        /// <summary>
        /// 将数字转换成名称
        /// </summary>
        private static string NumberToName(int Eno)
        {
            // Each call builds a new table, so changes to Get() show up at once with nothing to
            // reset.
            string[,] l = Get();
            string rs = "其他";
            // The loop does not break, so the last matching row would win. The codes are all
            // distinct, so at most one row matches.
            for (int i = 0; i < l.GetLength(0); i++)
            {
                // The match is made on strings: ID 11 becomes "11", which equals the key in row 11
                // and gives "日语(ja-jp 或 ja)".
                if (l[i, 0].ToString() == Eno.ToString())
                {
                    rs = l[i, 1].ToString();
                }
            }
            // With ID 99 no row matches, so rs keeps "其他".
            return rs;
        }
    }
}
