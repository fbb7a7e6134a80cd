/*
 * Converts search-engine codes "1" to "9" into names and names back into codes, both through one
 * nine-row table built by Get().
 */
namespace Stat.Items
{
    /// <summary>
    /// 引擎
    /// </summary>
    public class Engine
    {
        #region 搜索引擎类型
        /// <summary>
        /// 数字线换成搜索引擎类型
        /// </summary>
        /// <returns></returns>


        public static string[,] Get()
        {
            // This table is a literal initializer, so its size follows the entries and cannot get
            // out of step with them.
            string[,] carArray1 = 
            {
                { "1","其他"},{"2","百度"},{"3","搜狗"},{"4","Soso"},{"5","Google"},{"6","Yahoo!"},{"7","有道"},{"8","Bing"},{"9","Iask"}
            };
            return carArray1;
        }
        /// <summary>
        /// 把搜索引擎类型对应的数字线转为名称
        /// </summary>
        /// <param name="Eno"></param>
        /// <returns></returns>
        public static string NumberToEngine(string Eno)
        {
            var sjlx = Get();
            string title = "其他";
            for (int i = 0; i < sjlx.GetLength(0); i++)
            {
                // Every row is scanned; an unknown code such as "0" returns 其他, the same text as
                // code "1"'s label.
                if (sjlx[i, 0].ToString() == Eno)
                {
                    title = sjlx[i, 1].ToString();
                }
            }
            return title;
        }
        /// <summary>
        /// 搜索引擎类型对应的数字线
        /// </summary>
        /// <param name="Ename"></param>
        /// <returns></returns>
        public static string EngineToNumber(string Ename)
        {
            var sjlx = Get();
            // The default "0" is not a code in the table. So an unknown name gives "0", while the
            // name 其他 gives "1". Matching is exact, so "google" finds nothing.
            string title = "0";
            for (int i = 0; i < sjlx.GetLength(0); i++)
            {
                if (sjlx[i, 1].ToString() == Ename)
                {
                    title = sjlx[i, 0].ToString();
                }
            }
            return title;
        }
        #endregion
    }
}
