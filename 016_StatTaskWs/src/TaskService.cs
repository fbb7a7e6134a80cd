/*
 * Runs the statistics jobs as a Windows service: OnStart checks the database connections, builds
 * tables, then starts five System.Timers timers whose handlers run on thread-pool threads. The
 * three-minute and one-minute handlers start background threads for day and hour work, recording
 * them in poolDay and poolHour so that the count properties can prune finished threads and cap new
 * ones. How many threads to add depends on the BLL.Statistic busy flags. A six-second check stops
 * the service when a database connection fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Timers;
using System.ServiceProcess;
using BLL = Stat.Task.BLL;

namespace Stat.Task.Ws
{
    public partial class TaskService : ServiceBase
    {
        /// <summary>
        /// Day threads stay listed until DayThreadCount prunes them, which happens only when that
        /// property is read.
        /// </summary>
        List<Thread> poolDay = new List<Thread>();
        List<Thread> poolHour = new List<Thread>();
        public TaskService()
        {
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            // During OnStart the service reports StartPending, not Running, so a failed check here
            // issues no stop; the first six-second tick does.
            UpdateDataBaseStatus();
            Thread.Sleep(10000);
            // Built now because the daily timer first fires 24 hours after start.
            BLL.CreateTable.Create();
            #region 间隔为1天执行的定时方法
            System.Timers.Timer createTableTimer = new System.Timers.Timer();
            createTableTimer.Interval = 1000 * 60 * 60 * 24 * 1;
            createTableTimer.Enabled = true;
            createTableTimer.Elapsed += new ElapsedEventHandler(createTableTimer_Elapsed);

            createTableTimer.Start();
            #endregion

            #region 间隔为3分钟执行的定时方法

            System.Timers.Timer taskTimer = new System.Timers.Timer();
            taskTimer.Interval = 1000 * 60 * 3;
            taskTimer.Enabled = true;
            taskTimer.Elapsed += new System.Timers.ElapsedEventHandler(taskTimer_Elapsed);

            taskTimer.Start();
            #endregion

            #region 小时任务 1分钟一跑
            System.Timers.Timer hourTimer = new System.Timers.Timer();
            hourTimer.Interval = 1000 * 60;
            hourTimer.Enabled = true;
            hourTimer.Elapsed += new ElapsedEventHandler(hourTimer_Elapsed);

            hourTimer.Start();
            #endregion

            #region 间隔为1小时执行的定时方法

            System.Timers.Timer deleteDataTimer = new System.Timers.Timer();
            deleteDataTimer.Interval = 1000 * 60 * 60;
            deleteDataTimer.Enabled = true;
            deleteDataTimer.Elapsed += new ElapsedEventHandler(deleteDataTimer_Elapsed);

            deleteDataTimer.Start();
            #endregion


            #region 检查数据连接方法
            System.Timers.Timer updateStatusTimer = new System.Timers.Timer();
            // 6 * 1000 * 1 = 6,000 ms between connection checks.
            updateStatusTimer.Interval = 6 * 1000 * 1;
            updateStatusTimer.Enabled = true;
            updateStatusTimer.Elapsed += new ElapsedEventHandler(updateStatusTimer_Elapsed);

            updateStatusTimer.Start();
            #endregion
            BLL.Log.Instance.SaveLog("服务启动了！");
        }

        /// <summary>
        /// Only logs; running job threads are background threads and do not keep the process alive.
        /// </summary>
        protected override void OnStop()
        {
            BLL.Log.Instance.SaveLog("服务停止了！");
        }
        void createTableTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            BLL.CreateTable.Create();
        }

        void deleteDataTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            int hour = DateTime.Now.Hour;
            // Admits 01:00 through 07:59, so the hourly timer starts deletion up to seven times a
            // night, each on its own thread.
            if (hour > 0 && hour < 8)
            {
                System.Threading.ThreadStart ts = new ThreadStart(DeleteData);
                System.Threading.Thread th = new Thread(ts);
                th.IsBackground = true;
                th.Start();
            }
        }

        void DeleteData()
        {
            int beforeDays = BLL.TaskSetting.DaysAfter - 3;
            DateTime d = DateTime.Now.AddDays(beforeDays);
            BLL.DataBaseBLL dataBase = new BLL.DataBaseBLL();
            // Each pass deletes d but tests d shifted a further i days. Example with DaysAfter =
            // -7: d is now-9, -8, -7, -6 and the tested dates are now-9, -7, -5, -3. Only the
            // first two are more than 5 days old, so now-9 and now-8 are deleted.
            for (int i = 0; i < 4; i++)
            {
                d = d.AddDays(1);
                if (DateTime.Now.Subtract(d.AddDays(i)).Days > 5)
                {
                    dataBase.DataDelete(d);
                }
            }
        }
        /// <summary>
        /// Entry point of each day thread; hour threads instead call TaskWork with "ViewHour".
        /// </summary>
        public static void TaskData()
        {
            BLL.Statistic.Instance.TaskWork();
        }
        void taskTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            string result = "正常";
            // Free slots are DayMaxThread minus live day threads, floored at 0.
            int createThreadCount = BLL.TaskSetting.DayMaxThread - DayThreadCount;
            createThreadCount = createThreadCount < 0 ? 0 : createThreadCount;
            // If hour work is busy while day threads are alive, the tick is skipped without
            // logging. If hour work is busy with no day threads, or day work is idle, at most one
            // thread starts. Otherwise every free slot is filled, so DayMaxThread 5 with 2 live
            // threads starts 3.
            if (BLL.Statistic.IsHourTaskBusy)
            {
                if(DayThreadCount>0)
                {
                    return ;
                }
                result = "小时忙碌";
                createThreadCount = createThreadCount > 0 ? 1 : 0;
            }
            else if (!BLL.Statistic.IsDayTaskBusy)
            {
                result = "日空闲";
                createThreadCount = createThreadCount > 0 ? 1 : 0;
            }
            for (int i = 0; i < createThreadCount; i++)
            {
                ThreadStart ts = new ThreadStart(TaskData);
                Thread th = new Thread(ts);
                th.IsBackground = true;
                th.Name = DateTime.Now.ToString();
                poolDay.Add(th);
                th.Start();
                // Starts are one second apart, holding this timer thread about one second per new
                // thread.
                Thread.Sleep(1000);
            }
            if (BLL.TaskSetting.IsSaveThreadLog)
            {
                if (createThreadCount == 0)
                {
                    // The total reads poolDay after the new threads were added, without pruning
                    // again.
                    BLL.Log.Instance.SaveLog("日没有线程被开启，共" + (poolDay == null ? 0 : poolDay.Count) + "个线程", "NoThread_" + DateTime.Now.ToShortDateString() + "_" + DateTime.Now.Hour);
                }
                else
                {
                    BLL.Log.Instance.SaveLog("日作业" + createThreadCount + " 个线程被开启，共" + (poolDay == null ? 0 : poolDay.Count) + "个线程" + ",状态：" + result, "DayNewThread_" + DateTime.Now.ToShortDateString() + "_" + DateTime.Now.Hour);
                }
            }
        }
        public void UpdateDataBaseStatus()
        {
            // A false result is logged and stops this service by name.
            bool isExpress = BLL.TaskSetting.UpdateDataBaseStatusExpress();
            if (!isExpress)
            {
                BLL.Log.Instance.SaveLog("\r\n错误：有数据库连接失败，服务将自动停止，请检查后，手动启动！\r\n");
                StopService("TaskService");
            }
        }
        void updateStatusTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            UpdateDataBaseStatus();
        }

        /// <summary>
        /// Stops the named service only if it is Running, then waits up to 60 seconds;
        /// WaitForStatus throws System.ServiceProcess.TimeoutException if Stopped is not reached in
        /// time.
        /// </summary>
        public void StopService(string serviceName)
        {
            if (IsServiceExisted(serviceName))
            {
                System.ServiceProcess.ServiceController s = new System.ServiceProcess.ServiceController(serviceName);
                if (s.Status == System.ServiceProcess.ServiceControllerStatus.Running)
                {
                    s.Stop();
                    s.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(60));
                }
            }
        }
        /// <summary>
        /// Scans every installed service, comparing names with ordinal, case-sensitive equality.
        /// </summary>
        public bool IsServiceExisted(string serviceName)
        {
            System.ServiceProcess.ServiceController[] services = System.ServiceProcess.ServiceController.GetServices();
            foreach (var s in services)
            {
                if (s.ServiceName == serviceName)
                {
                    return true;
                }

            }
            return false;
        }

        void hourTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            bool isBusy = true;
            // The hour cap also uses DayMaxThread, minus live hour threads, floored at 0.
            int createThreadCount = BLL.TaskSetting.DayMaxThread - HourThreadCount;
            createThreadCount = createThreadCount < 0 ? 0 : createThreadCount;
            // With hour work idle at most one thread starts per minute; when busy every free slot
            // is filled, and isBusy records which case applied.
            if (!BLL.Statistic.IsHourTaskBusy)
            {
                createThreadCount = createThreadCount > 0 ? 1 : 0;
                isBusy = false;
            }

            for (int i = 0; i < createThreadCount; i++)
            {
                ThreadStart ts = new ThreadStart(HourTask);
                Thread th = new Thread(ts);
                th.Name = DateTime.Now.ToString();
                th.IsBackground = true;
                poolHour.Add(th);
                th.Start();
                Thread.Sleep(2022);
            }
            // HourThreadCount is read again here, so the logged total includes the threads just
            // started.
            if (BLL.TaskSetting.IsSaveThreadLog)
            {
                if (createThreadCount == 0)
                {
                    BLL.Log.Instance.SaveLog("小时没有线程被开启,共" + HourThreadCount + "个线程", "NoThread_" + DateTime.Now.ToShortDateString() + "_" + DateTime.Now.Hour);
                }
                else
                {
                    BLL.Log.Instance.SaveLog("小时" + createThreadCount + " 个线程被开启，共" + HourThreadCount + "个线程，状态：" + isBusy, "HourNewThread_" + DateTime.Now.ToShortDateString() + "_" + DateTime.Now.Hour);
                }
            }
        }
        void HourTask()
        {
            Stat.Task.BLL.Statistic.Instance.TaskWork("ViewHour");
        }

        public int DayThreadCount
        {
            get
            {
                if (poolDay == null)
                {
                    return 0;
                }
                // Reading this property prunes the list: threads whose ThreadState includes Stopped
                // are removed before counting.
                poolDay.RemoveAll(t => (t.ThreadState & ThreadState.Stopped) != 0);
                return poolDay == null ? 0 : poolDay.Count;
            }
        }
        public int HourThreadCount
        {
            get
            {
                if (poolHour == null)
                {
                    return 0;
                }
                // Same pruning for poolHour.
                poolHour.RemoveAll(t => (t.ThreadState & ThreadState.Stopped) != 0);
                return poolHour == null ? 0 : poolHour.Count;
            }
        }
    }
}
