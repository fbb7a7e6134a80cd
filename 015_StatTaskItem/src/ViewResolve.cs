/*
 * Aggregates daily screen-resolution counts per site for the day starting at CurrentTime. The DAL
 * ViewResolve supplies the rows, StatData.GetInt converts them, and SaveItemData.Save stores them
 * with its third argument set to false. Sites come sequentially from the base TaskModel into one
 * reused StatInfo, and each result is logged. Task returns true only after a timeout, so the
 * caller knows to run it again.
 */
using System;
using Stat.Model;
using Stat.Task.DAL;
using Stat.Task.BLL.Item;
using Stat.Security;

namespace Stat.Task.Item
{
    /// <summary>
    /// 分辨率统计
    /// </summary>
    public class ViewResolve : ItemBase
    {
        #region 执行统计分辨率统计任务

        /// <summary>
        /// 执行统计分辨率统计任务，并返回是否继续执行
        /// </summary>
        /// <returns></returns>
        public override bool Task()
        {
            // If CurrentTime has reached today's midnight, that day is not over and the task does
            // nothing.
            if (base.CurrentTime >= Convert.ToDateTime(DateTime.Now.ToShortDateString())) { return false; }
            StatInfo info = new StatInfo();
            TaskItem item = base.TaskModel;
            while (true)
            {
                if (!TaskConfig.IsDataBaseReady) { return false; }
                // Normal end of the pass: TaskModel yields null or a Webid below 1.
                if (item == null || item.Webid < 1) { break; }
                info.WebID = item.Webid;
                info.StartTime = base.CurrentTime;
                info.EndTime = info.StartTime.AddDays(1);
                info.TableName = this.TableName;
                info.Cells = this.CellName;
                base.CacheName = info.StartTime.ToShortDateString();
                // A day is saved only if it ends by today's midnight. A start of yesterday 09:00
                // would end at 09:00 today and stop the run.
                if (info.EndTime > Convert.ToDateTime(DateTime.Now.ToShortDateString())) { return false; }
                var result = new Stat.Task.DAL.ViewResolve().GetItem(info);
                bool flag = new SaveItemData().Save(StatData.GetInt(result), info, false);
                if (flag) { base.RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQBWAGkAZQB3AFIAZQBzAG8AbAB2AGUAXE8aThBin1I=") + info.StartTime.ToShortDateString()); }
                else { base.RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQBWAGkAZQB3AFIAZQBzAG8AbAB2AGUAXE8aTjFZJY0hAA==") + info.StartTime.ToShortDateString()); }
                // Hands back true so later calls handle the remaining sites. The stored time
                // advances here only with IsFinished.
                if (base.IsTimeOut)
                {
                    if (base.IsFinished) { UpdateDateTime(info); }
                    return true;
                }
                item = base.TaskModel;
            }
            // Updates the stored time only after at least one site was processed.
            if (info != null && info.WebID > 0) { UpdateDateTime(info); }
            return false;
        }

        /// <summary>
        /// 日志名称
        /// </summary>
        public override string LogFileName
        {
            get { return Md5Helper.DecodeString("VgBpAGUAdwBSAGUAcwBvAGwAdgBlAA=="); }
        }

        /// <summary>
        /// 获得或设置统计记录表名
        /// </summary>
        public override string TableName
        {
            get { return Md5Helper.DecodeString("VgBpAGUAdwBSAGUAcwBvAGwAdgBlAA=="); }
        }
        #endregion


        /// <summary>
        /// 字段名
        /// </summary>
        public override string CellName
        {
            get { return Md5Helper.DecodeString("UAB4AEkAZAA="); }
        }
    }
}
