/*
 * Supplies a 34-row table pairing codes of the form CN.XX with province and city names. It has no
 * lookup method, so callers read the returned array directly: column 0 is the code and column 1
 * the name.
 */
namespace Stat.Items
{
    public class Province
    {
        /// 省市信息
        /// <summary>
        /// 省市信息
        /// </summary>
        /// <returns></returns>
        public static string[,] Get()
        {
            // These codes are strings with a CN. prefix, not numbers like the other tables' codes.
            // Each call returns a new array.
            string[,] a = new string[34, 2];
            // Rows are not in code order (row 4 is CN.GS, row 5 is CN.GD), so finding a given code
            // needs a full scan rather than a binary search.
            a[0, 0] = "CN.AH";
            a[0, 1] = "安徽省";
            a[1, 0] = "CN.BJ";
            a[1, 1] = "北京市";
            a[2, 0] = "CN.CQ";
            a[2, 1] = "重庆市";
            a[3, 0] = "CN.FJ";
            a[3, 1] = "福建省";
            a[4, 0] = "CN.GS";
            a[4, 1] = "甘肃";
            a[5, 0] = "CN.GD";
            a[5, 1] = "广东省";
            a[6, 0] = "CN.GX";
            a[6, 1] = "广西省";
            a[7, 0] = "CN.GZ";
            a[7, 1] = "贵州省";
            a[8, 0] = "CN.HA";
            a[8, 1] = "海南省";
            a[9, 0] = "CN.HB";
            a[9, 1] = "河北省";
            a[10, 0] = "CN.HE";
            a[10, 1] = "河南省";
            a[11, 0] = "CN.HU";
            a[11, 1] = "湖北省";
            a[12, 0] = "CN.HL";
            a[12, 1] = "黑龙江";
            a[13, 0] = "CN.HN";
            a[13, 1] = "湖南省";
            a[14, 0] = "CN.JS";
            a[14, 1] = "江苏省";
            a[15, 0] = "CN.JX";
            a[15, 1] = "江西省";
            a[16, 0] = "CN.JL";
            a[16, 1] = "吉林省";
            a[17, 0] = "CN.LN";
            a[17, 1] = "辽宁省";
            a[18, 0] = "CN.NM";
            a[18, 1] = "内蒙古";
            a[19, 0] = "CN.NX";
            a[19, 1] = "宁夏";
            a[20, 0] = "CN.QH";
            a[20, 1] = "青海省";
            a[21, 0] = "CN.SA";
            a[21, 1] = "陕西省";
            a[22, 0] = "CN.SD";
            a[22, 1] = "山东省";
            a[23, 0] = "CN.SH";
            a[23, 1] = "上海市";
            a[24, 0] = "CN.SX";
            a[24, 1] = "山西省";
            a[25, 0] = "CN.SC";
            a[25, 1] = "四川省";
            a[26, 0] = "CN.TJ";
            a[26, 1] = "天津市";
            a[27, 0] = "CN.XJ";
            a[27, 1] = "新疆";
            a[28, 0] = "CN.XZ";
            a[28, 1] = "西藏";
            a[29, 0] = "CN.YN";
            a[29, 1] = "云南省";
            a[30, 0] = "CN.ZJ";
            a[30, 1] = "浙江省";
            a[31, 0] = "CN.MA";
            a[31, 1] = "澳门";
            a[32, 0] = "CN.HK";
            a[32, 1] = "香港";
            a[33, 0] = "CN.TA";
            a[33, 1] = "台湾";
            return a;
        }
    }
}
