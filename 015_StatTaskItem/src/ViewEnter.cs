/*
 * Produces daily entry-page counts per site. For each site the DAL ViewEnter is queried over the
 * one-day window starting at CurrentTime. StatData.GetString turns the rows into items, and
 * SaveItemData.Save stores them with its third argument set to true, as in the other string-keyed
 * tasks. Sites are taken one by one from the base TaskModel while a single StatInfo is overwritten
 * each round. Timeout returns true so the scheduler calls again; every other exit returns false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Stat.Task.DAL;
using Stat.Model;
using Stat.Task.BLL;
using Stat.Task.BLL.Item;
using Stat.Security;

namespace Stat.Task.Item
{
    /// <summary>
    /// 统计入口任务任务
    /// </summary>
    public class ViewEnter : ItemBase
    {
        #region 执行入口统计任务

        /// <summary>
        /// 执行统计输入口统计任务，并返回是否继续执行
        /// </summary>
        /// <returns></returns>
        public override bool Task()
        {
            // Midnight of today is the cutoff. If CurrentTime has already reached it, the day is
            // still open and there is nothing to aggregate.
            if (base.CurrentTime >= Convert.ToDateTime(DateTime.Now.ToShortDateString())) { return false; }
            StatInfo info = new StatInfo();
            TaskItem item = base.TaskModel;
            while (true)
            {
                if (!TaskConfig.IsDataBaseReady) { return false; }
                // The loop ends when TaskModel yields no site or one with a Webid under 1.
                if (item == null || item.Webid < 1) { break; }
                info.WebID = item.Webid;
                info.StartTime = base.CurrentTime;
                info.EndTime = info.StartTime.AddDays(1);
                info.TableName = this.TableName;
                info.Cells = this.CellName;
                // The cache key is the window's start date, so every site processed in this pass
                // uses the same key.
                base.CacheName = info.StartTime.ToShortDateString();
                // A window is saved only when it ends by today's midnight. A start of yesterday
                // 00:00 ends exactly at midnight and passes, while a start after yesterday 00:00
                // would end after it and stop the run.
                if (info.EndTime > Convert.ToDateTime(DateTime.Now.ToShortDateString())) { return false; }
                List<ViewItem_String> values = new Stat.Task.DAL.ViewEnter().GetItem(info);
                bool flag = new SaveItemData().Save(StatData.GetString(values), info, true);
                if (flag) { base.RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQBWAGkAZQB3AEUAbgB0AGUAcgBcTxpOEGKfUg==") + info.StartTime.ToShortDateString()); }
                else { base.RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQBWAGkAZQB3AEUAbgB0AGUAcgBcTxpOMVkljSEA") + info.StartTime.ToShortDateString()); }
                // Returning true leaves the remaining sites to a later call. UpdateDateTime is
                // skipped unless IsFinished is also true.
                if (base.IsTimeOut)
                {
                    if (base.IsFinished) { UpdateDateTime(info); }
                    return true;
                }
                item = base.TaskModel;
            }
            // Records progress only if the loop handled at least one site, which is what a WebID
            // above zero shows.
            if (info != null && info.WebID > 0) { UpdateDateTime(info); }
            return false;
        }

        /// <summary>
        /// 获得或设置统计记录表名
        /// </summary>
        public override string TableName
        {
            get { return Md5Helper.DecodeString("VgBpAGUAdwBFAG4AdABlAHIA"); }
        }

        /// <summary>
        /// 字段名
        /// </summary>
        public override string CellName
        {
            get { return Md5Helper.DecodeString("VQByAGwAUABhAGcAZQA="); }
        }

        /// <summary>
        /// 日志名称
        /// </summary>
        public override string LogFileName
        {
            get { return Md5Helper.DecodeString("VgBpAGUAdwBFAG4AdABlAHIA"); }
        }
        #endregion
    }
}
