/*
 * Turns the region codes held in Online records into region names. Get() builds a 92-row table:
 * column 0 holds the codes "0" to "91" as strings, equal to the row index, and column 1 holds the
 * names. Get(list) replaces each record's Area with its name through NumberToName. NumberToName
 * rebuilds the table and scans it up to the first exact match, returning 其他 when nothing matches.
 */
using System.Collections.Generic;
using System.Collections;
using Stat.Model;

namespace Stat.Items
{
    public class Area
    {
        #region 地区
        /// <summary>
        /// 地区
        /// </summary>
        /// <returns></returns>
        public static string[,] Get()
        {
			// The size must equal the number of rows filled below. NumberToName calls ToString on
			// column 0 of every row it reaches, so a row left unfilled would throw. A new region
			// goes in row 92, with code "92" and the size raised to 93.
			string[,] dic = new string[92,2];  
 
            // Code 0 is labelled 其他地区. Code 60's label is 其他, the same text NumberToName returns
            // for an unmatched code, so the output alone cannot tell code 60 from an unknown code.
            dic[0, 0] = "0";
            dic[0, 1] = "其他地区";
            dic[1, 0] = "1";
            dic[1, 1] = "美国";
            dic[2, 0] = "2";
            dic[2, 1] = "加拿大";
            dic[3, 0] = "3";
            dic[3, 1] = "荷兰";
            dic[4, 0] = "4";
            dic[4, 1] = "英国";
            dic[5, 0] = "5";
            dic[5, 1] = "广东省";
            dic[6, 0] = "6";
            dic[6, 1] = "河北省";
            dic[7, 0] = "7";
            dic[7, 1] = "日本";
            dic[8, 0] = "8";
            dic[8, 1] = "德国";
            dic[9, 0] = "9";
            dic[9, 1] = "泰国";
            dic[10, 0] = "10";
            dic[10, 1] = "贵州省";
            dic[11, 0] = "11";
            dic[11, 1] = "江西省";
            dic[12, 0] = "12";
            dic[12, 1] = "重庆市";
            dic[13, 0] = "13";
            dic[13, 1] = "内蒙古";
            dic[14, 0] = "14";
            dic[14, 1] = "湖北省";
            dic[15, 0] = "15";
            dic[15, 1] = "湖南省";
            dic[16, 0] = "16";
            dic[16, 1] = "福建省";
            dic[17, 0] = "17";
            dic[17, 1] = "上海市";
            dic[18, 0] = "18";
            dic[18, 1] = "北京市";
            dic[19, 0] = "19";
            dic[19, 1] = "山东省";
            dic[20, 0] = "20";
            dic[20, 1] = "广西省";
            dic[21, 0] = "21";
            dic[21, 1] = "四川省";
            dic[22, 0] = "22";
            dic[22, 1] = "青海省";
            dic[23, 0] = "23";
            dic[23, 1] = "浙江省";
            dic[24, 0] = "24";
            dic[24, 1] = "澳大利亚";
            dic[25, 0] = "25";
            dic[25, 1] = "香港";
            dic[26, 0] = "26";
            dic[26, 1] = "辽宁省";
            dic[27, 0] = "27";
            dic[27, 1] = "黑龙江";
            dic[28, 0] = "28";
            dic[28, 1] = "吉林省";
            dic[29, 0] = "29";
            dic[29, 1] = "江苏省";
            dic[30, 0] = "30";
            dic[30, 1] = "韩国";
            dic[31, 0] = "31";
            dic[31, 1] = "安徽省";
            dic[32, 0] = "32";
            dic[32, 1] = "山西省";
            dic[33, 0] = "33";
            dic[33, 1] = "海南省";
            dic[34, 0] = "34";
            dic[34, 1] = "天津市";
            dic[35, 0] = "35";
            dic[35, 1] = "河南省";
            dic[36, 0] = "36";
            dic[36, 1] = "陕西省";
            dic[37, 0] = "37";
            dic[37, 1] = "新疆";
            dic[38, 0] = "38";
            dic[38, 1] = "甘肃省";
            dic[39, 0] = "39";
            dic[39, 1] = "台湾";
            dic[40, 0] = "40";
            dic[40, 1] = "xrea.com";
            dic[41, 0] = "41";
            dic[41, 1] = "马来西亚";
            dic[42, 0] = "42";
            dic[42, 1] = "云南省";
            dic[43, 0] = "43";
            dic[43, 1] = "宁夏";
            dic[44, 0] = "44";
            dic[44, 1] = "以色列";
            dic[45, 0] = "45";
            dic[45, 1] = "意大利";
            dic[46, 0] = "46";
            dic[46, 1] = "法国";
            dic[47, 0] = "47";
            dic[47, 1] = "西班牙";
            dic[48, 0] = "48";
            dic[48, 1] = "俄罗斯";
            dic[49, 0] = "49";
            dic[49, 1] = "爱尔兰";
            dic[50, 0] = "50";
            dic[50, 1] = "乌克兰";
            dic[51, 0] = "51";
            dic[51, 1] = "未知";
            dic[52, 0] = "52";
            dic[52, 1] = "丹麦";
            dic[53, 0] = "53";
            dic[53, 1] = "比利时";
            dic[54, 0] = "54";
            dic[54, 1] = "芬兰";
            dic[55, 0] = "55";
            dic[55, 1] = "阿联酋";
            dic[56, 0] = "56";
            dic[56, 1] = "阿尔及利亚";
            dic[57, 0] = "57";
            dic[57, 1] = "土耳其";
            dic[58, 0] = "58";
            dic[58, 1] = "罗马尼亚";
            dic[59, 0] = "59";
            dic[59, 1] = "葡萄牙";
            dic[60, 0] = "60";
            dic[60, 1] = "其他";
            dic[61, 0] = "61";
            dic[61, 1] = "欧洲";
            dic[62, 0] = "62";
            dic[62, 1] = "菲律宾";
            dic[63, 0] = "63";
            dic[63, 1] = "新西兰";
            dic[64, 0] = "64";
            dic[64, 1] = "西藏";
            dic[65, 0] = "65";
            dic[65, 1] = "瑞典";
            dic[66, 0] = "66";
            dic[66, 1] = "巴西";
            dic[67, 0] = "67";
            dic[67, 1] = "墨西哥";
            dic[68, 0] = "68";
            dic[68, 1] = "中国其他";
            dic[69, 0] = "69";
            dic[69, 1] = "新加坡";
            dic[70, 0] = "70";
            dic[70, 1] = "拉美地区";
            dic[71, 0] = "71";
            dic[71, 1] = "斯洛文尼亚";
            dic[72, 0] = "72";
            dic[72, 1] = "匈牙利";
            dic[73, 0] = "73";
            dic[73, 1] = "爱沙尼亚";
            dic[74, 0] = "74";
            dic[74, 1] = "波兰";
            dic[75, 0] = "75";
            dic[75, 1] = "保加利亚";
            dic[76, 0] = "76";
            dic[76, 1] = "捷克";
            dic[77, 0] = "77";
            dic[77, 1] = "斯洛伐克";
            dic[78, 0] = "78";
            dic[78, 1] = "希腊";
            dic[79, 0] = "79";
            dic[79, 1] = "奥地利";
            dic[80, 0] = "80";
            dic[80, 1] = "立陶宛";
            dic[81, 0] = "81";
            dic[81, 1] = "埃及";
            dic[82, 0] = "82";
            dic[82, 1] = "朝鲜";
            dic[83, 0] = "83";
            dic[83, 1] = "伊朗";
            dic[84, 0] = "84";
            dic[84, 1] = "哈萨克斯坦";
            dic[85, 0] = "85";
            dic[85, 1] = "阿根廷";
            dic[86, 0] = "86";
            dic[86, 1] = "委内瑞拉";
            dic[87, 0] = "87";
            dic[87, 1] = "印度";
            dic[88, 0] = "88";
            dic[88, 1] = "南京市";
            dic[89, 0] = "89";
            dic[89, 1] = "澳门";
            dic[90, 0] = "90";
            dic[90, 1] = "越南";
            dic[91, 0] = "91";
            dic[91, 1] = "沙特阿拉伯";
            return dic;
        }

        /// <summary>
        /// 检测区域代码，并将其转为相应的地区名称
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static IList<Online> Get(IList<Online> list)
        {
            // The records are modified in place and the same list is returned. After one pass Area
            // holds a name rather than a code, and no name equals a code string. A second pass
            // over the same records would therefore turn every Area into 其他.
            foreach (Online item in list)
            {
                item.Area = NumberToName(item.Area);
            }
            return list;
        }

        /// <summary>
        /// 将区域代码对应的数值转为地区名称
        /// </summary>
        /// <param name="area"></param>
        /// <returns></returns>
        public static string NumberToName(string area)
        {
            // Each call builds a fresh table, so one lookup costs a full table build plus up to 92
            // comparisons, and the caller never shares the array.
            var helper = Get();
            var name = "其他";
            for (int i = 0; i < helper.GetLength(0); i++)
            {
                // The comparison is exact and case-sensitive on the whole string: "5" gives 广东省,
                // but "05", " 5" or a null area match nothing and fall through to 其他.
                if (helper[i, 0].ToString() == area)
                {
                    name = helper[i, 1].ToString();

                    // Codes in the table are unique, so stopping at the first match gives the same
                    // result as a full scan.
                    break;
                }
            }
            return name;
        }

        #endregion
    }
}
