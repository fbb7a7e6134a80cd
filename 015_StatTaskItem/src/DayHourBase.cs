/*
 * Derives a task's table, field and period length from its TaskType, so these three follow from
 * that one value.
 */
using System;

namespace Stat.Task.Item
{
    /// <summary>
    /// 按天或按小时统计访问总数的任务基类
    /// </summary>
    public abstract class DayHourBase : ItemBase
    {
        /// <summary>
        /// 统计类型
        /// </summary>
        public abstract DayHour TaskType { get; }

        /// <summary>
        /// 获得或设置统计记录表名
        /// </summary>
        public override string TableName
        {
            // The enum's name is appended: TaskType Hour gives "ViewHour", and CellName below
            // gives "vHour".
            get { return "View" + TaskType; }
        }

        /// <summary>
        /// 字段名
        /// </summary>
        public override string CellName
        {
            get { return "v" + TaskType; }
        }

        /// <summary>
        /// 统计时段的长度：一天或一小时
        /// </summary>
        protected override TimeSpan Period
        {
            // ItemBase aligns CurrentTime to this length and queries each period's sites over it.
            get { return TaskType == DayHour.Hour ? TimeSpan.FromHours(1) : TimeSpan.FromDays(1); }
        }
    }
}
