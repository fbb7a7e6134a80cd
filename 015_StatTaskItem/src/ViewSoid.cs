/*
 * Produces daily per-site figures for the day from CurrentTime. The rows are read through the DAL
 * ViewRclass, converted with StatData.GetInt and saved through SaveItemData.Save with its third
 * argument set to false. Sites come one after another from the base TaskModel into a shared
 * StatInfo, and each save outcome is logged. A timeout makes Task return true, which asks the
 * caller to run it again.
 */
using System;
using Stat.Model;
using Stat.Task.DAL;
using Stat.Task.BLL.Item;
using Stat.Security;

namespace Stat.Task.Item
{
    /// <summary>
    /// 秒数统计
    /// </summary>
    public class ViewSoid : ItemBase
    {
        #region 执行秒数统计任务

        /// <summary>
        /// 执行秒数统计任务，并返回是否继续执行
        /// </summary>
        /// <returns></returns>
        public override bool Task()
        {
            // Skips everything once CurrentTime reaches today's midnight, since that day is still
            // open.
            if (base.CurrentTime >= Convert.ToDateTime(DateTime.Now.ToShortDateString())) { return false; }
            StatInfo info = new StatInfo();
            TaskItem item = base.TaskModel;
            while (true)
            {
                if (!TaskConfig.IsDataBaseReady) { return false; }
                // TaskModel yielding null or a Webid below 1 ends the loop.
                if (item == null || item.Webid < 1) { break; }
                info.WebID = item.Webid;
                info.StartTime = base.CurrentTime;
                info.EndTime = info.StartTime.AddDays(1);
                info.TableName = this.TableName;
                info.Cells = this.CellName;
                base.CacheName = info.StartTime.ToShortDateString();
                // The window must close by today's midnight. A start of yesterday 18:00 ends at
                // today 18:00, so the method returns false without saving.
                if (info.EndTime > Convert.ToDateTime(DateTime.Now.ToShortDateString())) { return false; }
                var result = new Stat.Task.DAL.ViewRclass().GetItem(info);
                bool flag = new SaveItemData().Save(StatData.GetInt(result), info, false);
                if (flag) { base.RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQBWAGkAZQB3AFMAbwBpAGQAXE8aThBin1I=") + info.StartTime.ToShortDateString()); }
                else { base.RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQBWAGkAZQB3AFMAbwBpAGQAXE8aTjFZJY0hAA==") + info.StartTime.ToShortDateString()); }
                // Returns true after a timeout, updating the stored time only when IsFinished is
                // also true.
                if (base.IsTimeOut)
                {
                    if (base.IsFinished) { UpdateDateTime(info); }
                    return true;
                }
                item = base.TaskModel;
            }
            // Touches the stored time only if at least one site was processed.
            if (info != null && info.WebID > 0) { UpdateDateTime(info); }
            return false;
        }

        /// <summary>
        /// 日志名称
        /// </summary>
        public override string LogFileName
        {
            get { return Md5Helper.DecodeString("VgBpAGUAdwBTAG8AaQBkAA=="); }
        }

        /// <summary>
        /// 获得或设置统计记录表名
        /// </summary>
        public override string TableName
        {
            get { return Md5Helper.DecodeString("VgBpAGUAdwBTAG8AaQBkAA=="); }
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
