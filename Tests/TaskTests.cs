/*
 * Drives the task service's private timers and jobs through reflection and checks their effects by
 * reading the log files they write under Log. Tick sets Statistic's private busy flags, fires a
 * timer, waits for the threads it added to the pool, and parses how many threads the thread log
 * says were started. The constructor runs for each test and puts one visit of site 990001 into
 * yesterday's day table and one into the previous hour, so the day and hour jobs have data. The
 * job test runs in a separate AppDomain so that static progress state starts fresh, and its
 * results come back through AppDomain data slots.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using Stat.DBUtility;
using Stat.Task.BLL;
using Stat.Task.DAL;
using Stat.Task.Ws;
using Xunit;

namespace Stat.Tests
{
    // 统计服务（016 TaskService 与 013-015）：日、小时定时器开几个线程，夜里删哪几天的访问表，
    // 日作业和小时作业执行哪些统计任务，数据库检查。站点 990001 在昨天和上一小时各有一条访问，
    // 各统计任务都会读到它（保存要用的表名、SQL 隐藏着，保存出错，见 README）
    public class TaskTests
    {
        /// <summary>
        /// A fixed site id, so the visits added by each constructor run are found again rather than
        /// duplicated.
        /// </summary>
        const int Site = 990001;

        public TaskTests()
        {
            DateTime now = DateTime.Now;
            // Yesterday at 09:00 gives the day job a row.
            Visit(DateTime.Today.AddDays(-1).AddHours(9));
            // The previous hour at half past, e.g. 14:10 gives 13:30, gives the hour job a row;
            // just after midnight this falls into yesterday's table, because Visit takes the table
            // from the time itself.
            Visit(new DateTime(now.Year, now.Month, now.Day, now.Hour, 30, 0).AddHours(-1));
        }

        [Fact]
        public void DayTimerStartsOneThreadWhenIdleAndFillsTheFreeSlotsWhenBusy()
        {
            TaskService service = new TaskService();
            using (ManualResetEvent release = new ManualResetEvent(false))
            {
                // When no task is busy, one thread is started.
                Assert.Equal(1, Tick(service, "taskTimer_Elapsed", "poolDay", false, false));
                // With the day task busy and an empty pool, three threads are started, matching
                // DayMaxThread 3 in the comment below.
                Assert.Equal(3, Tick(service, "taskTimer_Elapsed", "poolDay", true, false));
                // DayMaxThread 3，一个日线程还在运行
                Thread running = new Thread(() => release.WaitOne()) { IsBackground = true };
                running.Start();
                // The thread blocks on release, so once added it counts as a live thread in the
                // pool during the next ticks.
                Pool(service, "poolDay").Add(running);
                // With one live thread only two slots are free, so two threads are started.
                Assert.Equal(2, Tick(service, "taskTimer_Elapsed", "poolDay", true, false));
                // With the hour task also busy, no day thread is started.
                Assert.Equal(0, Tick(service, "taskTimer_Elapsed", "poolDay", true, true));
                release.Set();
                running.Join();
                // Once the blocking thread has ended, the same busy state starts one thread.
                Assert.Equal(1, Tick(service, "taskTimer_Elapsed", "poolDay", true, true));
            }
        }

        [Fact]
        public void HourTimerStartsOneThreadWhenIdleAndFillsTheFreeSlotsWhenBusy()
        {
            TaskService service = new TaskService();
            Assert.Equal(1, Tick(service, "hourTimer_Elapsed", "poolHour", false, false));
            // For the hour timer it is the hour-busy flag that raises the count from 1 to 3.
            Assert.Equal(3, Tick(service, "hourTimer_Elapsed", "poolHour", false, true));
        }

        [Fact]
        public void NightlyDeleteDropsTheDayTablesNineAndEightDaysBack()
        {
            DateTime today = DateTime.Today;
            // Tables 9, 8 and 7 days back are created first, so the checks below see a deletion
            // rather than a table that never existed.
            foreach (int back in new[] { 9, 8, 7 })
            {
                CreateDayTable(today.AddDays(-back));
            }
            // DeleteData is private, so it is invoked by reflection on a new service instance.
            typeof(TaskService).GetMethod("DeleteData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new TaskService(), null);
            Assert.False(DayTableExists(today.AddDays(-9)));
            Assert.False(DayTableExists(today.AddDays(-8)));
            // The table seven days back must survive.
            Assert.True(DayTableExists(today.AddDays(-7)));
        }

        [Fact]
        public void HourWorkRunsViewHourAloneAndDayWorkEveryDayItem()
        {
            // 新的应用程序域：统计任务的进度（静态）不受本类其他测试的线程影响
            AppDomain domain = AppDomain.CreateDomain("TaskWork", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // DoCallBack runs the static RunTaskWork inside the new domain and returns
                // nothing, so the results come back through SetData and are read here with
                // GetData.
                domain.DoCallBack(RunTaskWork);
                // Each list names the tasks that wrote an 出错 line to the task log; the hour run is
                // expected to involve ViewHour only.
                Assert.Equal(new[] { "ViewHour" }, (string[])domain.GetData("hour"));
                // The day job's task names are listed in ordinal order, matching the sort in
                // ItemsIn.
                Assert.Equal(new[] { "ViewEngine", "ViewEnter", "ViewJavaApplet", "ViewLanguage", "ViewProvince", "ViewResolve",
                    "ViewReturnuser", "ViewSoid", "ViewSystem", "ViewUrlFrom" }, (string[])domain.GetData("day"));
            }
            finally
            {
                // Unloading in finally releases the domain and its statics even when an assertion
                // fails.
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void DatabaseCheckIsTrueWithTheStandInUpAndFalseWithAServerDown()
        {
            // Both the return value and the IsDataBaseReady flag it sets are checked.
            Assert.True(TaskSetting.UpdateDataBaseStatusExpress());
            Assert.True(TaskConfig.IsDataBaseReady);
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 lets the OS pick a free port; stopping the listener leaves a port nothing
            // listens on, so a connection there is refused.
            int closed = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            // One reachable endpoint and one closed one must give false and clear the flag.
            Assert.False(TaskConfig.UpdateDataBaseStatus("127.0.0.1", 1433, "127.0.0.1", closed));
            Assert.False(TaskConfig.IsDataBaseReady);
            // Sets the static flag back to true, so later tests in the process see the database as
            // ready.
            Assert.True(TaskConfig.UpdateDataBaseStatus("127.0.0.1", 1433, "127.0.0.1", 1433));
        }

        /// <summary>
        /// 在新域中：数据库可用时执行小时作业和日作业；记下每次服务日志中出错的任务
        /// </summary>
        static void RunTaskWork()
        {
            // The jobs check the ready flag, and in a new domain this static starts at its
            // default.
            TaskConfig.IsDataBaseReady = true;
            string log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "Task_" + DateTime.Now.ToString("yyyy-MM-dd") + ".txt");
            // Starting at the log's current length means only lines written by the jobs below are
            // read.
            long start = File.Exists(log) ? new FileInfo(log).Length : 0;
            // Runs only the ViewHour item; the call without arguments further down is what the
            // test treats as the day job.
            Statistic.Instance.TaskWork("ViewHour");
            AppDomain.CurrentDomain.SetData("hour", ItemsIn(log, ref start));
            Statistic.Instance.TaskWork();
            AppDomain.CurrentDomain.SetData("day", ItemsIn(log, ref start));
        }

        static string[] ItemsIn(string log, ref long start)
        {
            // Matches lines that begin with a time, then a task name and 出错; names are made
            // distinct and sorted ordinally so they can be compared with fixed arrays.
            return Regex.Matches(ReadFrom(log, ref start), @"^\d\d:\d\d:\d\d (\w+) 出错", RegexOptions.Multiline).Cast<Match>()
                .Select(m => m.Groups[1].Value).Distinct().OrderBy(n => n, StringComparer.Ordinal).ToArray();
        }

        /// <summary>
        /// 设置忙碌状态后执行一次定时器方法，返回它在线程日志中记下的新开线程数；等新线程结束
        /// </summary>
        static int Tick(TaskService service, string timer, string pool, bool dayBusy, bool hourBusy)
        {
            // The busy flags are private statics of Statistic, so they are set by reflection
            // before each tick.
            typeof(Statistic).GetField("isDayTaskBusy", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, dayBusy);
            typeof(Statistic).GetField("isHourTaskBusy", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, hourBusy);
            DirectoryInfo logs = Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log"));
            // Log sizes taken before the tick; a file that grows afterwards holds this tick's
            // lines.
            Dictionary<string, long> sizes = logs.GetFiles().ToDictionary(f => f.Name, f => f.Length);
            List<Thread> before = Pool(service, pool).ToList();
            // Timer handlers take a sender and event arguments, and both are passed as null.
            typeof(TaskService).GetMethod(timer, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(service, new object[] { null, null });
            // Joins only the threads added by this tick, so the logs are complete before they are
            // read.
            Pool(service, pool).Except(before).ToList().ForEach(t => t.Join());
            foreach (FileInfo file in logs.GetFiles("*Thread_*"))
            {
                long start;
                sizes.TryGetValue(file.Name, out start);
                if (file.Length > start)
                {
                    long at = start;
                    Match started = Regex.Match(ReadFrom(file.FullName, ref at), @"(\d+) 个线程被开启");
                    // Only the first thread log that grew is read; when it lacks the message, the
                    // count is 0.
                    return started.Success ? int.Parse(started.Groups[1].Value) : 0;
                }
            }
            return 0;
        }

        static string ReadFrom(string file, ref long start)
        {
            // FileShare.ReadWrite lets this read succeed while the service still has the log open
            // for writing.
            using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Position = start;
                // start moves to the end before reading, so the next call continues where this one
                // stopped.
                start = stream.Length;
                return new StreamReader(stream).ReadToEnd();
            }
        }

        static List<Thread> Pool(TaskService service, string name)
        {
            // The pool is a private List<Thread> field, and the list returned is the service's
            // own, so adding to it affects the service.
            return (List<Thread>)typeof(TaskService).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(service);
        }

        static void CreateDayTable(DateTime day)
        {
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCurrentGather, CommandType.StoredProcedure, "Stat_CreateDayTable",
                new SqlParameter("@d", SqlDbType.DateTime) { Value = day });
        }

        static bool DayTableExists(DateTime day)
        {
            // Counts tables in the current schema that have the day's name, built with the same
            // unpadded pattern as in Visit.
            object count = SqlHelper.ExecuteScalar(SqlHelper.ConnectionStringCurrentGather, CommandType.Text,
                "SELECT COUNT(*) FROM information_schema.TABLES WHERE TABLE_SCHEMA = DATABASE() AND TABLE_NAME = @t",
                new SqlParameter("@t", SqlDbType.NVarChar) { Value = "View_" + day.Year + "_" + day.Month + "_" + day.Day });
            return Convert.ToInt32(count) > 0;
        }

        /// <summary>
        /// 站点 Site 在 time 的一条访问（已有时不再加）
        /// </summary>
        static void Visit(DateTime time)
        {
            // Makes sure the day table exists before inserting into it.
            CreateDayTable(time);
            string table = "[View_" + time.Year + "_" + time.Month + "_" + time.Day + "]";
            // INSERT ... SELECT with NOT EXISTS adds the row only when the site has none at that
            // exact time, so the constructor running before each test does not pile up duplicates.
            SqlHelper.ExecuteNonQuery(SqlHelper.ConnectionStringCurrentGather, CommandType.Text,
                "INSERT INTO " + table + " (WebId, IP, Mac, View_Alone, OprId, BranId, PxId, Lang, IsJava, Area1, SoId, soKeyWord, UrlFrom, UrlPage, vHour, ViewTime) " +
                "SELECT @w, '10.0.0.1', 'mac1', 0, 1, 2, 3, 4, 1, 11, 1, 'kw', 'http://a.example/x', 'http://s.example/1', @h, @t FROM DUAL " +
                "WHERE NOT EXISTS (SELECT 1 FROM " + table + " WHERE WebId = @w AND ViewTime = @t)",
                new SqlParameter("@w", SqlDbType.Int) { Value = Site }, new SqlParameter("@h", SqlDbType.Int) { Value = time.Hour },
                new SqlParameter("@t", SqlDbType.DateTime) { Value = time });
        }
    }
}
