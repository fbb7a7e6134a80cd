/*
 * Produces daily per-province visit figures for each site. For the day from CurrentTime, the DAL
 * ViewProvince is queried, StatData.GetString builds the items and SaveItemData.Save stores them
 * with its third argument set to true. Sites follow one another from the base TaskModel, and all
 * of them share one StatInfo that is overwritten each round. The outcome of each save goes to the
 * log, and a true return signals a timeout after which the task must run again.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Stat.Model;
using Stat.Task.DAL;
using Stat.Task.BLL.Item;
using System.Web;
using Stat.Security;

namespace Stat.Task.Item
{
    /// <summary>
    /// 省份统计
    /// </summary>
    public class ViewProvince : ItemBase
    {
        #region 执行统计省份统计任务

        /// <summary>
        /// 执行统计省份统计任务，并返回是否继续执行
        /// </summary>
        /// <returns></returns>
        public override bool Task()
        {
            // Refuses to start once CurrentTime is at or after today's midnight, since that day is
            // incomplete.
            if (base.CurrentTime >= Convert.ToDateTime(DateTime.Now.ToShortDateString())) { return false; }
            StatInfo info = new StatInfo();
            TaskItem item = base.TaskModel;
            while (true)
            {
                if (!TaskConfig.IsDataBaseReady) { return false; }
                // The loop ends when TaskModel gives no site or a Webid below 1.
                if (item == null || item.Webid < 1) { break; }
                info.WebID = item.Webid;
                info.StartTime = base.CurrentTime;
                info.EndTime = info.StartTime.AddDays(1);
                info.TableName = this.TableName;
                info.Cells = this.CellName;
                base.CacheName = info.StartTime.ToShortDateString();
                // For example, a CurrentTime of yesterday 12:00 ends at today 12:00, beyond
                // midnight, so the method returns false without storing anything.
                if (info.EndTime > Convert.ToDateTime(DateTime.Now.ToShortDateString())) { return false; }
                List<ViewItem_String> result = new Stat.Task.DAL.ViewProvince().GetItem(info);
                bool flag = new SaveItemData().Save(StatData.GetString(result), info, true);
                if (flag) { base.RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQBWAGkAZQB3AFAAcgBvAHYAaQBuAGMAZQBcTxpOEGKfUg==") + info.StartTime.ToShortDateString()); }
                else { base.RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQBWAGkAZQB3AFAAcgBvAHYAaQBuAGMAZQBcTxpOMVkljSEA") + info.StartTime.ToShortDateString()); }
                // On timeout the method returns true, and the stored time is updated only if
                // IsFinished is also true.
                if (base.IsTimeOut)
                {
                    if (base.IsFinished) { UpdateDateTime(info); }
                    return true;
                }
                item = base.TaskModel;
            }
            // A positive WebID shows that some site ran, so only then is the stored time advanced.
            if (info != null && info.WebID > 0) { UpdateDateTime(info); }
            return false;
        }

        /// <summary>
        /// 获得或设置统计记录表名
        /// </summary>
        public override string TableName
        {
            get { return Md5Helper.DecodeString("VgBpAGUAdwBQAHIAbwB2AGkAbgBjAGUA"); }
        }

        /// <summary>
        /// 字段名
        /// </summary>
        public override string CellName
        {
            get { return Md5Helper.DecodeString("QQByAGUAYQAxAA=="); }
        }

        /// <summary>
        /// Decodes the same literal as TableName, so the log file is named like the table.
        /// </summary>
        public override string LogFileName
        {
            get { return Md5Helper.DecodeString("VgBpAGUAdwBQAHIAbwB2AGkAbgBjAGUA"); }
        }
        #endregion
    }
}
