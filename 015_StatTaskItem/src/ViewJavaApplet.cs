/*
 * Builds daily Java-applet counts per site for the day beginning at CurrentTime. Each site's rows
 * come from the DAL ViewJavaApplet and are converted with StatData.GetInt. SaveItemData.Save
 * stores them with its third argument set to false, the flag used by the integer-keyed tasks.
 * Sites are pulled one by one from the base TaskModel into a shared StatInfo, and the result of
 * every save is logged. A true return means the time budget ran out and another call is needed.
 */
using System;
using Stat.Model;
using Stat.Task.DAL;
using Stat.Task.BLL.Item;
using Stat.Security;

namespace Stat.Task.Item
{
    /// <summary>
    /// java资源
    /// </summary>
    public class ViewJavaApplet : ItemBase
    {
        #region 执行java资源的统计任务

        /// <summary>
        /// 执行java资源统计任务，并返回是否继续执行
        /// </summary>
        /// <returns></returns>
        public override bool Task()
        {
            // Nothing is counted if CurrentTime has reached today's midnight, because that day is
            // not yet complete.
            if (base.CurrentTime >= Convert.ToDateTime(DateTime.Now.ToShortDateString())) { return false; }
            StatInfo info = new StatInfo();
            TaskItem item = base.TaskModel;
            while (true)
            {
                if (!TaskConfig.IsDataBaseReady) { return false; }
                // Stops once TaskModel yields null or a site whose Webid is below 1.
                if (item == null || item.Webid < 1) { break; }
                info.WebID = item.Webid;
                info.StartTime = base.CurrentTime;
                info.EndTime = info.StartTime.AddDays(1);
                info.TableName = this.TableName;
                info.Cells = this.CellName;
                base.CacheName = info.StartTime.ToShortDateString();
                // For example, a start of yesterday 06:00 ends at today 06:00, past midnight, so
                // the run ends without saving that window.
                if (info.EndTime > Convert.ToDateTime(DateTime.Now.ToShortDateString())) { return false; }
                var result = new Stat.Task.DAL.ViewJavaApplet().GetItem(info);
                bool flag = new SaveItemData().Save(StatData.GetInt(result), info, false);
                if (flag) { base.RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQBWAGkAZQB3AEoAYQB2AGEAQQBwAHAAbABlAHQAXE8aThBin1I=") + info.StartTime.ToShortDateString()); }
                else { base.RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQBWAGkAZQB3AEoAYQB2AGEAQQBwAHAAbABlAHQAXE8aTjFZJY0hAA==") + info.StartTime.ToShortDateString()); }
                // Timeout hands control back with true. The stored date moves forward only when
                // IsFinished is also set.
                if (base.IsTimeOut)
                {
                    if (base.IsFinished) { UpdateDateTime(info); }
                    return true;
                }
                item = base.TaskModel;
            }
            // WebID is positive only once a site has been processed, so an empty pass does not
            // touch the stored time.
            if (info != null && info.WebID > 0) { UpdateDateTime(info); }
            return false;
        }

        /// <summary>
        /// 日志名称
        /// </summary>
        public override string LogFileName
        {
            get { return Md5Helper.DecodeString("VgBpAGUAdwBKAGEAdgBhAEEAcABwAGwAZQB0AA=="); }
        }

        /// <summary>
        /// 获得或设置统计记录表名
        /// </summary>
        public override string TableName
        {
            // Decodes the same literal as LogFileName.
            get { return Md5Helper.DecodeString("VgBpAGUAdwBKAGEAdgBhAEEAcABwAGwAZQB0AA=="); }
        }

        /// <summary>
        /// 字段名
        /// </summary>
        public override string CellName
        {
            get { return Md5Helper.DecodeString("SQBzAEoAYQB2AGEA"); }
        }
        #endregion
    }
}
