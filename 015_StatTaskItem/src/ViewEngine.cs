/*
 * Builds one day's search-engine figures per site, for the day starting at the base CurrentTime.
 * For each site it queries rows through the DAL ViewEngine, converts them with
 * StatData.EngineToList, saves them with SaveEngine.SaveEngineKeyword and logs the outcome. Sites
 * come in turn from the base TaskModel property, and one StatInfo is reused for all of them. Task
 * returns true only when the base time budget runs out mid-pass, which tells the caller to run it
 * again. UpdateDateTime runs at most once per call and receives the last processed StatInfo.
 */
using System;
using System.Collections.Generic;
using Stat.Task.DAL;
using Stat.Model;
using System.Web;
using Stat.Task.BLL.Item;
using Stat.Security;

namespace Stat.Task.Item
{
    /// <summary>
    /// 搜索引擎统计任务
    /// </summary>
    public class ViewEngine : ItemBase
    {
        #region  执行搜索引擎数据任务

        /// <summary>
        /// 执行搜索引擎统计任务，并返回是否继续执行
        /// </summary>
        /// <returns></returns>
        public override bool Task()
        {
            // Today's midnight is built by turning today's date into a short date string and
            // parsing it back. A start time at or past that point has no complete day to count
            // yet, so nothing runs.
            if (base.CurrentTime >= Convert.ToDateTime(DateTime.Now.ToShortDateString())) { return false; }
            StatInfo info = new StatInfo();
            TaskItem item = base.TaskModel;
            while (true)
            {
                if (!TaskConfig.IsDataBaseReady) { return false; }
                // A null item or a Webid below 1 is the normal end of the pass. The loop depends
                // on TaskModel eventually yielding one of these.
                if (item == null || item.Webid < 1) { break; }
                info.WebID = item.Webid;
                info.StartTime = base.CurrentTime;
                info.EndTime = info.StartTime.AddDays(1);
                info.TableName = this.TableName;
                info.Cells = this.CellName;
                base.CacheName = info.StartTime.ToShortDateString();
                // Guards against partial days. A CurrentTime of yesterday 10:00 gives an EndTime
                // of today 10:00, which is past today's midnight, so the method stops without
                // saving.
                if (info.EndTime > Convert.ToDateTime(DateTime.Now.ToShortDateString())) { return false; }
                List<ViewItem_Engine> result = new Stat.Task.DAL.ViewEngine().GetItem(info);
                bool flag = new SaveEngine().SaveEngineKeyword(StatData.EngineToList(result), info);
                if (flag) { base.RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQBWAGkAZQB3AEUAbgBnAGkAbgBlAFxPGk4QYp9S") + info.StartTime.ToShortDateString()); }
                else { base.RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQBWAGkAZQB3AEUAbgBnAGkAbgBlAFxPGk4xWSWNIQA=") + info.StartTime.ToShortDateString()); }
                // After a timeout the method returns true so the caller resumes later. The stored
                // time moves on here only if IsFinished also holds.
                if (base.IsTimeOut)
                {
                    if (base.IsFinished) { UpdateDateTime(info); }
                    return true;
                }
                item = base.TaskModel;
            }
            // WebID is above zero only once a site has gone through the loop. A pass that found no
            // site leaves the stored time alone.
            if (info != null && info.WebID > 0) { UpdateDateTime(info); }
            return false;
        }

        /// <summary>
        /// 日志名称
        /// </summary>
        public override string LogFileName
        {
            get { return Md5Helper.DecodeString("VgBpAGUAdwBFAG4AZwBpAG4AZQA="); }
        }

        /// <summary>
        /// 获得或设置统计记录表名
        /// </summary>
        public override string TableName
        {
            // Decodes the same literal as LogFileName, so the table and the log file share one
            // name.
            get { return Md5Helper.DecodeString("VgBpAGUAdwBFAG4AZwBpAG4AZQA="); }
        }

        /// <summary>
        /// 字段名
        /// </summary>
        public override string CellName
        {
            get { return Md5Helper.DecodeString("UwBvAGkAZAA="); }
        }
        #endregion
    }
}
