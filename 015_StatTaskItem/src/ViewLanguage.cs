/*
 * Counts daily browser-language figures for each site over a one-day window starting at
 * CurrentTime. The rows come from the DAL ViewLanguage, are converted by StatData.GetInt and saved
 * through SaveItemData.Save with its third argument set to false. Site ids arrive one at a time
 * from the base TaskModel while one StatInfo is reused. Returning true on timeout asks the caller
 * to resume, and every other exit returns false.
 */
using System;
using Stat.Model;
using Stat.Task.DAL;
using Stat.Task.BLL.Item;
using Stat.Security;

namespace Stat.Task.Item
{
    /// <summary>
    /// 语言统计
    /// </summary>
    public class ViewLanguage : ItemBase
    {
        #region 执行语言统计任务

        /// <summary>
        /// 执行语言统计任务，并返回是否继续执行
        /// </summary>
        /// <returns></returns>
        public override bool Task()
        {
            // Today's midnight, parsed from the short date string, is the latest allowed start; at
            // or past it there is no finished day.
            if (base.CurrentTime >= Convert.ToDateTime(DateTime.Now.ToShortDateString())) { return false; }
            StatInfo info = new StatInfo();
            TaskItem item = base.TaskModel;
            while (true)
            {
                if (!TaskConfig.IsDataBaseReady) { return false; }
                // A missing site or a Webid under 1 marks the end of the site sequence.
                if (item == null || item.Webid < 1) { break; }
                info.WebID = item.Webid;
                info.StartTime = base.CurrentTime;
                info.EndTime = info.StartTime.AddDays(1);
                info.TableName = this.TableName;
                info.Cells = this.CellName;
                // Every site in this pass shares the start-date cache name.
                base.CacheName = info.StartTime.ToShortDateString();
                // The window must end no later than today's midnight. Only a start at or before
                // yesterday 00:00 passes this check.
                if (info.EndTime > Convert.ToDateTime(DateTime.Now.ToShortDateString())) { return false; }
                var result = new Stat.Task.DAL.ViewLanguage().GetItem(info);
                bool flag = new SaveItemData().Save(StatData.GetInt(result), info, false);
                if (flag) { base.RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQBWAGkAZQB3AEwAYQBuAGcAdQBhAGcAZQBcTxpOEGKfUg==") + info.StartTime.ToShortDateString()); }
                else { base.RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQBWAGkAZQB3AEwAYQBuAGcAdQBhAGcAZQBcTxpOMVkljSEA") + info.StartTime.ToShortDateString()); }
                // Returns true so the remaining sites run on the next call. UpdateDateTime runs
                // first only if IsFinished holds.
                if (base.IsTimeOut)
                {
                    if (base.IsFinished) { UpdateDateTime(info); }
                    return true;
                }
                item = base.TaskModel;
            }
            // Saves progress only when at least one site was processed.
            if (info != null && info.WebID > 0) { UpdateDateTime(info); }
            return false;
        }

        /// <summary>
        /// 日志名称
        /// </summary>
        public override string LogFileName
        {
            get { return Md5Helper.DecodeString("VgBpAGUAdwBMAGEAbgBnAHUAYQBnAGUA"); }
        }

        /// <summary>
        /// 获得或设置统计记录表名
        /// </summary>
        public override string TableName
        {
            get { return Md5Helper.DecodeString("VgBpAGUAdwBMAGEAbgBnAHUAYQBnAGUA"); }
        }

        /// <summary>
        /// 字段名
        /// </summary>
        public override string CellName
        {
            get { return Md5Helper.DecodeString("TABhAG4AZwA="); }
        }
        #endregion
    }
}
