/*
 * The base of the statistic tasks. A task works through one period at a time (a day here; an hour
 * for a DayHourBase of TaskType Hour): CurrentTime is the period's start, kept per task type while
 * the process runs, and starts at the period before the current one. TaskModel hands out, one a
 * read, the sites that had visits in that period (IStatTask.GetTaskWebidList), from a queue that
 * all threads running the same task share; a period without visits is passed over, and a period
 * not yet over gives no site. UpdateDateTime moves CurrentTime on by one period, once per period;
 * a period whose sites were all handed out but that was not moved on within the time limit (a task
 * failed on a site) is handed out again.
 * IsTimeOut ends a run after two minutes, so that the timers' threads come back; RecordLog appends
 * a line to Log/<file>_<date>.txt beside the program.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Stat.Model;
using Stat.Task.DAL;

namespace Stat.Task.Item
{
    /// <summary>
    /// 统计任务基类
    /// </summary>
    public abstract class ItemBase
    {
        static readonly object locker = new object();
        /// <summary>
        /// 各任务的当前统计时间
        /// </summary>
        static readonly Dictionary<string, DateTime> times = new Dictionary<string, DateTime>();
        /// <summary>
        /// 各任务当前时段待统计的站点
        /// </summary>
        static readonly Dictionary<string, Queue<TaskItem>> sites = new Dictionary<string, Queue<TaskItem>>();
        /// <summary>
        /// 各任务当前时段最后取出站点的时间
        /// </summary>
        static readonly Dictionary<string, DateTime> taken = new Dictionary<string, DateTime>();
        /// <summary>
        /// 每次执行的最长时间
        /// </summary>
        static readonly TimeSpan timeOut = TimeSpan.FromMinutes(2);
        readonly DateTime startTime = DateTime.Now;

        /// <summary>
        /// 执行统计任务，并返回是否继续执行
        /// </summary>
        public abstract bool Task();

        /// <summary>
        /// 日志名称
        /// </summary>
        public abstract string LogFileName { get; }

        /// <summary>
        /// 获得或设置统计记录表名
        /// </summary>
        public abstract string TableName { get; }

        /// <summary>
        /// 字段名
        /// </summary>
        public abstract string CellName { get; }

        /// <summary>
        /// 统计时段的长度
        /// </summary>
        protected virtual TimeSpan Period
        {
            get { return TimeSpan.FromDays(1); }
        }

        /// <summary>
        /// 缓存名称（当前统计时段）
        /// </summary>
        protected string CacheName { get; set; }

        /// <summary>
        /// 当前统计时间
        /// </summary>
        protected DateTime CurrentTime
        {
            get
            {
                lock (locker)
                {
                    DateTime t;
                    if (!times.TryGetValue(GetType().FullName, out t))
                    {
                        long now = DateTime.Now.Ticks;
                        t = new DateTime(now - now % Period.Ticks) - Period;
                        times[GetType().FullName] = t;
                    }
                    return t;
                }
            }
        }

        /// <summary>
        /// 取下一个待统计的站点，没有时返回null
        /// </summary>
        protected TaskItem TaskModel
        {
            get
            {
                while (true)
                {
                    DateTime t = CurrentTime;
                    if (t + Period > DateTime.Now) { return null; }
                    Queue<TaskItem> queue;
                    lock (locker) { sites.TryGetValue(Key(t), out queue); }
                    if (queue == null)
                    {
                        queue = new Queue<TaskItem>();
                        DataTable table = DALFactory.AbstractFactory.GetInstance().CreateStat().GetTaskWebidList(t, t + Period);
                        foreach (DataRow row in table.Rows)
                        {
                            queue.Enqueue(new TaskItem { Webid = Convert.ToInt32(row[0]) });
                        }
                    }
                    lock (locker)
                    {
                        if (CurrentTime != t) { continue; }
                        if (queue.Count == 0 && !sites.ContainsKey(Key(t)))
                        {
                            // 该时段没有访问，接着统计下一时段
                            Next(t);
                            continue;
                        }
                        if (!sites.ContainsKey(Key(t))) { sites[Key(t)] = queue; }
                        queue = sites[Key(t)];
                        if (queue.Count > 0)
                        {
                            taken[Key(t)] = DateTime.Now;
                            return queue.Dequeue();
                        }
                        // 站点已全部取出而时段未完成（有任务出错或仍在执行），超时后重新统计该时段
                        if (DateTime.Now - taken[Key(t)] > timeOut)
                        {
                            sites.Remove(Key(t));
                            continue;
                        }
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// 执行时间是否已到
        /// </summary>
        protected bool IsTimeOut
        {
            get { return DateTime.Now - startTime > timeOut; }
        }

        /// <summary>
        /// 当前时段的站点是否已全部取出
        /// </summary>
        protected bool IsFinished
        {
            get
            {
                lock (locker)
                {
                    Queue<TaskItem> queue;
                    return !sites.TryGetValue(Key(CurrentTime), out queue) || queue.Count == 0;
                }
            }
        }

        /// <summary>
        /// 统计时间移到下一时段
        /// </summary>
        protected void UpdateDateTime(StatInfo info)
        {
            Next(info.StartTime);
        }

        /// <summary>
        /// 记录日志
        /// </summary>
        protected void RecordLog(string file, string text)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log");
            Directory.CreateDirectory(path);
            lock (locker)
            {
                File.AppendAllText(Path.Combine(path, file + "_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt"), DateTime.Now.ToString("HH:mm:ss") + " " + text + "\r\n");
            }
        }

        private string Key(DateTime t)
        {
            return GetType().FullName + "_" + t.Ticks;
        }

        private void Next(DateTime t)
        {
            lock (locker)
            {
                if (CurrentTime == t)
                {
                    times[GetType().FullName] = t + Period;
                    sites.Remove(Key(t));
                    taken.Remove(Key(t));
                }
            }
        }
    }
}
