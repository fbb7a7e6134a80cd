/*
 * Runs the statistic tasks of Stat.Task.Item: TaskWork() every task that counts by day, for the
 * day threads; TaskWork(name) the task of that class name ("ViewHour" for the hour threads). A
 * task's Task() returns true when its time ran out with work left; the busy flags keep that from
 * the last run, day and hour apart, for TaskService to decide how many threads to start. A task
 * that throws is logged and the others still run.
 */
using System;
using Stat.Task.Item;

namespace Stat.Task.BLL
{
    public sealed class Statistic
    {
        private static readonly Statistic instance = new Statistic();
        private static bool isHourTaskBusy;
        private static bool isDayTaskBusy;

        private Statistic()
        { }

        /// <summary>
        /// 统计实例
        /// </summary>
        public static Statistic Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// 小时作业上次执行后是否还有未完成的统计
        /// </summary>
        public static bool IsHourTaskBusy
        {
            get { return isHourTaskBusy; }
        }

        /// <summary>
        /// 日作业上次执行后是否还有未完成的统计
        /// </summary>
        public static bool IsDayTaskBusy
        {
            get { return isDayTaskBusy; }
        }

        /// <summary>
        /// 执行所有按天统计的任务
        /// </summary>
        public void TaskWork()
        {
            isDayTaskBusy = Run(null);
        }

        /// <summary>
        /// 执行指定名称的统计任务（小时作业）
        /// </summary>
        public void TaskWork(string taskName)
        {
            isHourTaskBusy = Run(taskName);
        }

        /// <summary>
        /// 执行任务：taskName 为 null 时执行按天统计的全部任务，否则执行该名称的任务；有任务未完成时返回true
        /// </summary>
        private static bool Run(string taskName)
        {
            bool busy = false;
            foreach (Type type in typeof(ItemBase).Assembly.GetTypes())
            {
                if (type.IsAbstract || !type.IsSubclassOf(typeof(ItemBase)))
                {
                    continue;
                }
                ItemBase item = (ItemBase)Activator.CreateInstance(type);
                DayHourBase dayHour = item as DayHourBase;
                bool isHour = dayHour != null && dayHour.TaskType == DayHour.Hour;
                if (taskName == null ? isHour : type.Name != taskName)
                {
                    continue;
                }
                try
                {
                    busy |= item.Task();
                }
                catch (Exception ex)
                {
                    Log.Instance.SaveLog(type.Name + " 出错：" + ex.Message);
                }
            }
            return busy;
        }
    }
}
