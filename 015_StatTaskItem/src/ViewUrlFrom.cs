/*
 * Builds daily referring-domain figures per site for the day beginning at CurrentTime. The DAL
 * ViewUrlFrom rows are turned into items by StatData.GetString, trimmed when the list is long, and
 * saved with SaveItemData.Save with its third argument set to true. Sites come in turn from the
 * base TaskModel, and one StatInfo is shared across them. Each save is logged, and a true return
 * tells the caller to run again after a timeout.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Stat.Model;
using Stat.Task.DAL;
using Stat.Task.BLL.Item;
using Stat.Security;

namespace Stat.Task.Item
{
    /// <summary>
    /// 来路域名统计
    /// </summary>
    public class ViewUrlFrom : ItemBase
    {
        #region 执行来路域名统计任务

        /// <summary>
        /// 执行来路域名统计任务，并返回是否继续执行
        /// </summary>
        /// <returns></returns>
        public override bool Task()
        {
            // Once CurrentTime has reached today's midnight, the day is unfinished and nothing is
            // done.
            if (base.CurrentTime >= Convert.ToDateTime(DateTime.Now.ToShortDateString())) { return false; }
            StatInfo info = new StatInfo();
            TaskItem item = base.TaskModel;
            while (true)
            {
                if (!TaskConfig.IsDataBaseReady) { return false; }
                // The loop ends when TaskModel gives null or a Webid below 1.
                if (item == null || item.Webid < 1) { break; }
                info.WebID = item.Webid;
                info.StartTime = base.CurrentTime;
                info.EndTime = info.StartTime.AddDays(1);
                info.TableName = this.TableName;
                info.Cells = this.CellName;
                base.CacheName = info.StartTime.ToShortDateString();
                // A start of yesterday 08:00 ends at today 08:00, past midnight, so the run stops
                // without saving.
                if (info.EndTime > Convert.ToDateTime(DateTime.Now.ToShortDateString())) { return false; }
                List<StatItem> values = StatData.GetString(new Stat.Task.DAL.ViewUrlFrom().GetItem(info));
                // Trimming starts only above 60 items. A list of 55 is saved whole and unsorted,
                // while a list of 61 or more is cut down.
                if (values != null && values.Count > 60)
                {
                    // Sorts by PvCount in descending order because y is compared with x, so the
                    // largest counts come first.
                    values.Sort((x, y) =>
                    {
                        return Comparer<long>.Default.Compare(y.PvCount, x.PvCount);
                    });
                    // Keeps the first 50 items. With 75 items, RemoveRange(50, 25) drops the 25
                    // with the lowest PvCount.
                    values.RemoveRange(50, values.Count - 50);
                }
                bool flag = new SaveItemData().Save(values, info, true);
                if (flag) { RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQBWAGkAZQB3AFUAcgBsAEYAcgBvAG0AXE8aThBin1I=") + info.StartTime.ToShortDateString()); }
                else { RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQBWAGkAZQB3AFUAcgBsAEYAcgBvAG0AXE8aTjFZJY0hAA==") + info.StartTime.ToShortDateString()); }
                // Returns true so the next call continues, moving the stored time only when
                // IsFinished is also set.
                if (base.IsTimeOut)
                {
                    if (base.IsFinished) { UpdateDateTime(info); }
                    return true;
                }
                item = base.TaskModel;
            }
            // The stored time changes only when some site was processed in this call.
            if (info != null && info.WebID > 0) { UpdateDateTime(info); }
            return false;
        }

        /// <summary>
        /// 日志名称
        /// </summary>
        public override string LogFileName
        {
            get { return Md5Helper.DecodeString("VgBpAGUAdwBVAHIAbABGAHIAbwBtAA=="); }
        }

        /// <summary>
        /// 获得或设置统计记录表名
        /// </summary>
        public override string TableName
        {
            get { return Md5Helper.DecodeString("VgBpAGUAdwBVAHIAbABGAHIAbwBtAA=="); }
        }

        /// <summary>
        /// 字段名
        /// </summary>
        public override string CellName
        {
            get { return Md5Helper.DecodeString("VQByAGwARgByAG8AbQA="); }
        }
        #endregion
    }
}
