using Stat.Task.DAL;
using Stat.Model;
using System.Web;

namespace Stat.Task.Item
{
    /// <summary>
    /// 统计类型(0为天,1为小时)
    /// </summary>
    public enum DayHour
    {
        /// <summary>
        /// 天
        /// </summary>
        Day = 0,
        /// <summary>
        /// 小时
        /// </summary>
        Hour = 1
    }
}
