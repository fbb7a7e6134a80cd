/*
 * Aggregates daily operating-system counts for each site over the day starting at CurrentTime. The
 * DAL ViewSystem supplies the rows, which StatData.GetInt converts and SaveItemData.Save stores
 * with its third argument set to false. Sites are handled in the order the base TaskModel yields
 * them, with one StatInfo reused throughout, and each save is logged. Task returns true only when
 * the time budget expires mid-pass.
 */
using System;
using Stat.Model;
using Stat.Task.DAL;
using Stat.Task.BLL.Item;
using Stat.Security;

namespace Stat.Task.Item
{
    /// <summary>
    /// 操作系统统计
    /// </summary>
    public class ViewSystem : ItemBase
    {
        #region 执行操作系统统计任务

        /// <summary>
        /// 执行操作系统统计任务，并返回是否继续执行
        /// </summary>
        /// <returns></returns>
        public override bool Task()
        {
            // Today's midnight is the cutoff; a CurrentTime at or after it means the day is
            // incomplete.
            if (base.CurrentTime >= Convert.ToDateTime(DateTime.Now.ToShortDateString())) { return false; }
            StatInfo info = new StatInfo();
            TaskItem item = base.TaskModel;
            while (true)
            {
                if (!TaskConfig.IsDataBaseReady) { return false; }
                // Ends the pass once TaskModel yields no site or a Webid below 1.
                if (item == null || item.Webid < 1) { break; }
                info.WebID = item.Webid;
                info.StartTime = base.CurrentTime;
                info.EndTime = info.StartTime.AddDays(1);
                info.TableName = this.TableName;
                info.Cells = this.CellName;
                base.CacheName = info.StartTime.ToShortDateString();
                // Only a window ending by today's midnight is counted. A start of yesterday 15:00
                // would end at today 15:00 and stop the method.
                if (info.EndTime > Convert.ToDateTime(DateTime.Now.ToShortDateString())) { return false; }
                var result = new Stat.Task.DAL.ViewSystem().GetItem(info);
                bool flag = new SaveItemData().Save(StatData.GetInt(result), info, false);
                if (flag) { base.RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQBWAGkAZQB3AFMAeQBzAHQAZQBtAFxPGk4QYp9S") + info.StartTime.ToShortDateString()); }
                else { base.RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQBWAGkAZQB3AFMAeQBzAHQAZQBtAFxPGk4xWSWNIQA=") + info.StartTime.ToShortDateString()); }
                // Timeout returns true for a later resume, updating the stored time only when
                // IsFinished holds.
                if (base.IsTimeOut)
                {
                    if (base.IsFinished) { UpdateDateTime(info); }
                    return true;
                }
                item = base.TaskModel;
            }
            // Updates the stored time only if a site passed through the loop.
            if (info != null && info.WebID > 0) { UpdateDateTime(info); }
            return false;
        }

        /// <summary>
        /// 日志名称
        /// </summary>
        public override string LogFileName
        {
            get { return Md5Helper.DecodeString("VgBpAGUAdwBTAHkAcwB0AGUAbQA="); }
        }

        /// <summary>
        /// 获得或设置统计记录表名
        /// </summary>
        public override string TableName
        {
            get { return Md5Helper.DecodeString("VgBpAGUAdwBTAHkAcwB0AGUAbQA="); }
        }

        /// <summary>
        /// 字段名
        /// </summary>
        public override string CellName
        {
            get { return Md5Helper.DecodeString("TwBwAHIASQBkAA=="); }
        }
        #endregion
    }
}
