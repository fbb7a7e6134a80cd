/*
 * Aggregates visits hour by hour for each site. The one-hour window starts at CurrentTime,
 * StatData.StatData_DayOrHour builds the figures using TaskType, and SaveHourData stores them.
 * Sites come in sequence from the base TaskModel, a single StatInfo is reused, and each save is
 * logged as success or failure. Task returns true after a timeout so it is called again, and false
 * otherwise.
 */
using System;
using Stat.Model;
using Stat.Task.DAL;
using Stat.Task.BLL.Item;
using Stat.Security;

namespace Stat.Task.Item
{
    /// <summary>
    /// 统计小时数据
    /// </summary>
    
    public class ViewHour : DayHourBase
    {
        #region 执行统计小时访问数据

        /// <summary>
        /// 执行统计小时访问数据任务，并返回是否继续执行
        /// </summary>
        /// <returns></returns>
        public override bool Task()
        {
            // The cutoff is the start of the current hour. At 14:20, a CurrentTime of 14:00 or
            // later is rejected because that hour has not finished.
            if (base.CurrentTime >= new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, DateTime.Now.Hour, 0, 0)) { return false; }
            StatInfo info = new StatInfo();
            TaskItem item = base.TaskModel;
            while (true)
            {
                if (!TaskConfig.IsDataBaseReady) { return false; }
                if (item == null || item.Webid < 1) { break; }
                info.WebID = item.Webid;
                info.StartTime = base.CurrentTime;
                info.EndTime = info.StartTime.AddHours(1);
                // Uses the full date-time text, so each hour of the same day gets its own cache
                // name.
                base.CacheName = info.StartTime.ToString();
                // At 14:20, a start of 13:00 ends at 14:00, which is before now, so it is
                // processed. A window ending at or after now stops the method.
                if (info.EndTime >= DateTime.Now) { return false; }
                bool flag = new SaveHourData().Save(StatData.StatData_DayOrHour(this.TaskType, info), info);
                if (flag) { base.RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQAPXPZlXE8aThBin1I=") + info.StartTime.ToString()); }
                else { base.RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQAPXPZlXE8aTjFZJY0hAA==") + info.StartTime.ToString()); }
                if (base.IsTimeOut)
                {
                    if (base.IsFinished) { UpdateDateTime(info); }
                    return true;
                }
                item = base.TaskModel;
            }
            // Advances the stored time only when some site was handled in this pass.
            if (info != null && info.WebID > 0) { UpdateDateTime(info); }
            return false;
        }

        /// <summary>
        /// 日志名称
        /// </summary>
        public override string LogFileName
        {
            get { return Md5Helper.DecodeString("SABvAHUAcgA="); }
        }

        /// <summary>
        /// Returns Hour, which is passed with info to StatData_DayOrHour when building the figures.
        /// </summary>
        public override DayHour TaskType
        {
            get { return DayHour.Hour; }
        }
        #endregion
    }
}
