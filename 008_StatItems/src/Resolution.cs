/*
 * Maps integer screen-resolution codes of StatItem records to width × height labels. Get() builds
 * a 161-row table, with code -1 for 其他 in row 0 and codes 1 to 160 in rows 1 to 160. Get(list)
 * replaces each item's Name from its ID. NumberToName rebuilds the whole table for every item and
 * compares each row's code string with the ID. A list of n items therefore builds the table n
 * times, with 161 comparisons per item.
 */
using System.Collections.Generic;
using Stat.Model;

namespace Stat.Items
{
    public class Resolution
    {
        /// <summary>
        /// 分辨率
        /// </summary>
        /// <returns></returns>
        public static string[,] Get()
        {

			// The size 161 equals the number of rows filled below. NumberToName calls ToString on
			// column 0 of every row, so a row left unfilled would make each lookup throw before it
			// finished.
			string[,] dic = new string[161, 2]; 
 
            // Row 0 uses code -1, so ID -1 yields 其他 from the table. ID 0 and any ID above 160
            // also yield 其他, through the fallback in NumberToName.
            dic[0, 0] = "-1";
            dic[0, 1] = "其他";
            dic[1, 0] = "1";
            // Labels are written as width, space, the multiplication sign ×, space, height. Code
            // that parses them must split on " × " rather than on the letter x.
            dic[1, 1] = "640 × 480";
            dic[2, 0] = "2";
            dic[2, 1] = "800 × 600";
            dic[3, 0] = "3";
            dic[3, 1] = "1024 × 768";
            dic[4, 0] = "4";
            dic[4, 1] = "1152 × 864";
            dic[5, 0] = "5";
            dic[5, 1] = "1280 × 720";
            dic[6, 0] = "6";
            dic[6, 1] = "1280 × 768";
            dic[7, 0] = "7";
            dic[7, 1] = "1280 × 960";
            dic[8, 0] = "8";
            dic[8, 1] = "1280 × 1024";
            dic[9, 0] = "9";
            dic[9, 1] = "1600 × 1200";
            dic[10, 0] = "10";
            dic[10, 1] = "1280 × 800";
            dic[11, 0] = "11";
            dic[11, 1] = "1440 × 900";
            dic[12, 0] = "12";
            dic[12, 1] = "1366 × 768";
            dic[13, 0] = "13";
            dic[13, 1] = "1920 × 1080";
            dic[14, 0] = "14";
            dic[14, 1] = "1600 × 900";
            dic[15, 0] = "15";
            dic[15, 1] = "1920 × 1200";
            dic[16, 0] = "16";
            dic[16, 1] = "1024 × 600";
            dic[17, 0] = "17";
            dic[17, 1] = "1344 × 840";
            dic[18, 0] = "18";
            // From here on, entries follow no order by width or area. The code is just the row
            // index, not a rank by size.
            dic[18, 1] = "936 × 702";
            dic[19, 0] = "19";
            dic[19, 1] = "1680 × 1050";
            dic[20, 0] = "20";
            dic[20, 1] = "1276 × 619";
            dic[21, 0] = "21";
            dic[21, 1] = "1229 × 983";
            dic[22, 0] = "22";
            dic[22, 1] = "894 × 670";
            dic[23, 0] = "23";
            dic[23, 1] = "1005 × 754";
            dic[24, 0] = "24";
            dic[24, 1] = "800 × 480";
            dic[25, 0] = "25";
            dic[25, 1] = "320 × 396";
            dic[26, 0] = "26";
            dic[26, 1] = "1441 × 810";
            dic[27, 0] = "27";
            dic[27, 1] = "1117 × 698";
            dic[28, 0] = "28";
            dic[28, 1] = "1249 × 702";
            dic[29, 0] = "29";
            dic[29, 1] = "1400 × 1050";
            dic[30, 0] = "30";
            // Near-identical sizes have separate codes, so their counts are never merged: 1360 ×
            // 768 (code 30), 1364 × 768 (code 72), 1365 × 768 (code 147) and 1366 × 768 (code 12).
            dic[30, 1] = "1360 × 768";
            dic[31, 0] = "31";
            dic[31, 1] = "1311 × 737";
            dic[32, 0] = "32";
            dic[32, 1] = "1024 × 640";
            dic[33, 0] = "33";
            dic[33, 1] = "1152 × 720";
            dic[34, 0] = "34";
            dic[34, 1] = "1032 × 645";
            dic[35, 0] = "35";
            dic[35, 1] = "983 × 737";
            dic[36, 0] = "36";
            dic[36, 1] = "1600 × 1024";
            dic[37, 0] = "37";
            dic[37, 1] = "960 × 600";
            dic[38, 0] = "38";
            dic[38, 1] = "240 × 320";
            dic[39, 0] = "39";
            dic[39, 1] = "240 × 272";
            dic[40, 0] = "40";
            dic[40, 1] = "1120 × 700";
            dic[41, 0] = "41";
            dic[41, 1] = "240 × 282";
            dic[42, 0] = "42";
            dic[42, 1] = "1058 × 595";
            dic[43, 0] = "43";
            dic[43, 1] = "1382 × 864";
            dic[44, 0] = "44";
            dic[44, 1] = "1115 × 697";
            dic[45, 0] = "45";
            // Code 45 carries the same label as code 33, 1152 × 720. After translation the two
            // codes give items with equal Name, so grouping by Name merges them while grouping by
            // ID keeps them apart.
            dic[45, 1] = "1152 × 720";
            dic[46, 0] = "46";
            dic[46, 1] = "1080 × 810";
            dic[47, 0] = "47";
            dic[47, 1] = "1093 × 614";
            dic[48, 0] = "48";
            dic[48, 1] = "1024 × 819";
            dic[49, 0] = "49";
            dic[49, 1] = "1140 × 641";
            dic[50, 0] = "50";
            dic[50, 1] = "933 × 700";
            dic[51, 0] = "51";
            dic[51, 1] = "819 × 614";
            dic[52, 0] = "52";
            dic[52, 1] = "1257 × 785";
            dic[53, 0] = "53";
            dic[53, 1] = "1192 × 670";
            dic[54, 0] = "54";
            dic[54, 1] = "1536 × 864";
            dic[55, 0] = "55";
            dic[55, 1] = "922 × 691";
            dic[56, 0] = "56";
            dic[56, 1] = "234 × 283";
            dic[57, 0] = "57";
            dic[57, 1] = "1536 × 960";
            dic[58, 0] = "58";
            dic[58, 1] = "1241 × 714";
            dic[59, 0] = "59";
            dic[59, 1] = "1138 × 640";
            dic[60, 0] = "60";
            dic[60, 1] = "1245 × 701";
            dic[61, 0] = "61";
            dic[61, 1] = "240 × 268";
            dic[62, 0] = "62";
            dic[62, 1] = "1486 × 836";
            dic[63, 0] = "63";
            dic[63, 1] = "2560 × 1440";
            dic[64, 0] = "64";
            dic[64, 1] = "1024 × 1152";
            dic[65, 0] = "65";
            dic[65, 1] = "1843 × 1037";
            dic[66, 0] = "66";
            dic[66, 1] = "1050 × 781";
            dic[67, 0] = "67";
            dic[67, 1] = "1229 × 768";
            dic[68, 0] = "68";
            dic[68, 1] = "1088 × 614";
            dic[69, 0] = "69";
            dic[69, 1] = "640 × 400";
            dic[70, 0] = "70";
            dic[70, 1] = "1600 × 1000";
            dic[71, 0] = "71";
            dic[71, 1] = "1024 × 10000";
            dic[72, 0] = "72";
            dic[72, 1] = "1364 × 768";
            dic[73, 0] = "73";
            dic[73, 1] = "1024 × 576";
            dic[74, 0] = "74";
            dic[74, 1] = "1280 × 854";
            dic[75, 0] = "75";
            dic[75, 1] = "1440 × 1050";
            dic[76, 0] = "76";
            dic[76, 1] = "1229 × 737";
            dic[77, 0] = "77";
            dic[77, 1] = "1152 × 768";
            dic[78, 0] = "78";
            dic[78, 1] = "1170 × 731";
            dic[79, 0] = "79";
            dic[79, 1] = "1379 × 775";
            dic[80, 0] = "80";
            dic[80, 1] = "1120 × 840";
            dic[81, 0] = "81";
            dic[81, 1] = "1106 × 829";
            dic[82, 0] = "82";
            dic[82, 1] = "1935 × 1088";
            dic[83, 0] = "83";
            dic[83, 1] = "1194 × 793";
            dic[84, 0] = "84";
            dic[84, 1] = "1236 × 927";
            dic[85, 0] = "85";
            dic[85, 1] = "1600 × 1050";
            dic[86, 0] = "86";
            dic[86, 1] = "1136 × 683";
            dic[87, 0] = "87";
            // Some labels have a height greater than the width, for example code 87 (768 × 1024)
            // and code 119 (768 × 1360), so the first number is not always the larger.
            dic[87, 1] = "768 × 1024";
            dic[88, 0] = "88";
            dic[88, 1] = "1613 × 1008";
            dic[89, 0] = "89";
            dic[89, 1] = "1048 × 665";
            dic[90, 0] = "90";
            dic[90, 1] = "1280 × 600";
            dic[91, 0] = "91";
            dic[91, 1] = "1368 × 683";
            dic[92, 0] = "92";
            dic[92, 1] = "230 × 358";
            dic[93, 0] = "93";
            dic[93, 1] = "1069 × 668";
            dic[94, 0] = "94";
            dic[94, 1] = "1117 × 628";
            dic[95, 0] = "95";
            dic[95, 1] = "1117 × 838";
            dic[96, 0] = "96";
            dic[96, 1] = "853 × 683";
            dic[97, 0] = "97";
            dic[97, 1] = "768 × 576";
            dic[98, 0] = "98";
            dic[98, 1] = "853 × 533";
            dic[99, 0] = "99";
            // Labels are display text only; the table holds no numeric width or height, so sorting
            // or filtering by size requires parsing the label.
            dic[99, 1] = "200 × 200";
            dic[100, 0] = "100";
            dic[100, 1] = "1276 × 700";
            dic[101, 0] = "101";
            dic[101, 1] = "1360 × 1024";
            dic[102, 0] = "102";
            dic[102, 1] = "953 × 595";
            dic[103, 0] = "103";
            dic[103, 1] = "1069 × 855";
            dic[104, 0] = "104";
            dic[104, 1] = "1400 × 900";
            dic[105, 0] = "105";
            dic[105, 1] = "1170 × 878";
            dic[106, 0] = "106";
            dic[106, 1] = "844 × 605";
            dic[107, 0] = "107";
            dic[107, 1] = "894 × 524";
            dic[108, 0] = "108";
            dic[108, 1] = "1239 × 774";
            dic[109, 0] = "109";
            dic[109, 1] = "1369 × 768";
            dic[110, 0] = "110";
            dic[110, 1] = "1350 × 810";
            dic[111, 0] = "111";
            dic[111, 1] = "1024 × 676";
            dic[112, 0] = "112";
            dic[112, 1] = "1373 × 1003";
            dic[113, 0] = "113";
            dic[113, 1] = "1276 × 869";
            dic[114, 0] = "114";
            dic[114, 1] = "1170 × 702";
            dic[115, 0] = "115";
            dic[115, 1] = "1146 × 645";
            dic[116, 0] = "116";
            dic[116, 1] = "320 × 240";
            dic[117, 0] = "117";
            dic[117, 1] = "320 × 480";
            dic[118, 0] = "118";
            dic[118, 1] = "480 × 854";
            dic[119, 0] = "119";
            dic[119, 1] = "768 × 1360";
            dic[120, 0] = "120";
            dic[120, 1] = "864 × 645";
            dic[121, 0] = "121";
            dic[121, 1] = "855 × 641";
            dic[122, 0] = "122";
            dic[122, 1] = "919 × 597";
            dic[123, 0] = "123";
            dic[123, 1] = "991 × 793";
            dic[124, 0] = "124";
            dic[124, 1] = "981 × 589";
            dic[125, 0] = "125";
            dic[125, 1] = "943 × 530";
            dic[126, 0] = "126";
            dic[126, 1] = "1008 × 693";
            dic[127, 0] = "127";
            dic[127, 1] = "1024 × 1024";
            dic[128, 0] = "128";
            dic[128, 1] = "1034 × 775";
            dic[129, 0] = "129";
            dic[129, 1] = "1092 × 691";
            dic[130, 0] = "130";
            dic[130, 1] = "1064 × 923";
            dic[131, 0] = "131";
            dic[131, 1] = "1034 × 776";
            dic[132, 0] = "132";
            dic[132, 1] = "1024 × 614";
            dic[133, 0] = "133";
            // Code 133 repeats the label of code 131, 1034 × 776.
            dic[133, 1] = "1034 × 776";
            dic[134, 0] = "134";
            dic[134, 1] = "1167 × 656";
            dic[135, 0] = "135";
            dic[135, 1] = "1100 × 700";
            dic[136, 0] = "136";
            dic[136, 1] = "1120 × 663";
            dic[137, 0] = "137";
            dic[137, 1] = "1200 × 576";
            dic[138, 0] = "138";
            // Code 138 repeats code 90's label, 1280 × 600.
            dic[138, 1] = "1280 × 600";
            dic[139, 0] = "139";
            dic[139, 1] = "1229 × 691";
            dic[140, 0] = "140";
            dic[140, 1] = "1229 × 922";
            dic[141, 0] = "141";
            dic[141, 1] = "1214 × 910";
            dic[142, 0] = "142";
            dic[142, 1] = "1236 × 746";
            dic[143, 0] = "143";
            dic[143, 1] = "1205 × 678";
            dic[144, 0] = "144";
            dic[144, 1] = "1276 × 675";
            dic[145, 0] = "145";
            dic[145, 1] = "1355 × 691";
            dic[146, 0] = "146";
            dic[146, 1] = "1360 × 765";
            dic[147, 0] = "147";
            dic[147, 1] = "1365 × 768";
            dic[148, 0] = "148";
            dic[148, 1] = "1360 × 643";
            dic[149, 0] = "149";
            dic[149, 1] = "1336 × 751";
            dic[150, 0] = "150";
            dic[150, 1] = "1436 × 756";
            dic[151, 0] = "151";
            dic[151, 1] = "1408 × 792";
            dic[152, 0] = "152";
            dic[152, 1] = "1463 × 823";
            dic[153, 0] = "153";
            // Code 153 repeats code 150's label, 1436 × 756.
            dic[153, 1] = "1436 × 756";
            dic[154, 0] = "154";
            dic[154, 1] = "1402 × 877";
            dic[155, 0] = "155";
            dic[155, 1] = "1418 × 798";
            dic[156, 0] = "156";
            dic[156, 1] = "1463 × 702";
            dic[157, 0] = "157";
            dic[157, 1] = "1600 × 1080";
            dic[158, 0] = "158";
            dic[158, 1] = "1772 × 1108";
            dic[159, 0] = "159";
            dic[159, 1] = "2522 × 1418";
            dic[160, 0] = "160";
            // Code 160 is the last row. Adding a resolution means writing row 161 with code "161"
            // and raising the size to 162, keeping code equal to row index past row 0.
            dic[160, 1] = "2560 × 1600";
            return dic;
        }

        /// <summary>
        /// 数字线换成分辨率名称
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        public static List<StatItem> Get(List<StatItem> list)
        {
            // Items are changed in place and the same list is returned. A null list throws on the
            // foreach, and an empty list comes back unchanged.
            foreach (StatItem item in list)
            {
                // Only ID is read, so running the pass twice gives the same Name.
                item.Name = NumberToName(item.ID);
            }
            return list;
        }


        /// <summary>
        /// 把分辨率对应的数字线转为名称
        /// </summary>
        /// <param name="Eno"></param>
        /// <returns></returns>
        private static string NumberToName(int Eno)
        {
            // Get() is called once per item, building all 161 rows each time, and the array is
            // dropped after the lookup.
            var xwlx = Get();
            // 其他 is returned when no row matches, the same text as the label for code -1, so the
            // output does not show which of the two cases happened.
            string title = "其他";
            // The loop does not stop on a match, so with duplicate codes the last row would win.
            // Every code in the table is distinct, so the result equals a first-match search.
            for (int i = 0; i < xwlx.GetLength(0); i++)
            {
                // Both sides are strings: Eno.ToString() turns ID 63 into "63", which matches row
                // 63 and gives 2560 × 1440.
                if (xwlx[i, 0].ToString() == Eno.ToString())
                {
                    title = xwlx[i, 1].ToString();
                }
            }
            return title;
        }
    }
}
