using System;
using System.Web;

namespace Stat.Plugin
{
    /// <summary>
    /// 公共方法
    /// </summary>
    public class Common
    {
        /// <summary>
        /// 报表图表的颜色
        /// </summary>
        public static string[] RpColor()
        {
            return new string[] { "AFD8F8", "F6BD0F", "8BBA00", "FF8E46", "008E8E", "D64646", "8E468E", "588526", "B3AA00", "008ED6", "9D080D", "A186BE" };
        }
    }
}
