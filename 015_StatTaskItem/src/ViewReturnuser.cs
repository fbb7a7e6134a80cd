/*
 * Builds daily returning-visitor figures per site over the day that begins at CurrentTime. Rows
 * come from the DAL ViewReturnuser, StatData.GetInt converts them, and SaveItemData.Save stores
 * them with its third argument set to false. One StatInfo is refilled for each site that the base
 * TaskModel supplies, and success or failure is logged per site. A true result means the time
 * budget ran out and another call should follow.
 */
using System;
using Stat.Model;
using Stat.Task.DAL;
using Stat.Task.BLL.Item;
using Stat.Security;

namespace Stat.Task.Item
{
    /// <summary>
    /// 统计返回用户数据
    /// </summary>
    public class ViewReturnuser : ItemBase
    {
        #region 执行返回用户统计任务

        /// <summary>
        /// 执行返回用户统计任务，并返回是否继续执行
        /// </summary>
        /// <returns></returns>
        public override bool Task()
        {
            // At or past today's midnight there is no completed day, so the method exits at once.
            if (base.CurrentTime >= Convert.ToDateTime(DateTime.Now.ToShortDateString())) { return false; }
            StatInfo info = new StatInfo();
            TaskItem item = base.TaskModel;
            while (true)
            {
                if (!TaskConfig.IsDataBaseReady) { return false; }
                // The loop exits when TaskModel yields no site or a Webid under 1.
                if (item == null || item.Webid < 1) { break; }
                info.WebID = item.Webid;
                info.StartTime = base.CurrentTime;
                info.EndTime = info.StartTime.AddDays(1);
                info.TableName = this.TableName;
                info.Cells = this.CellName;
                // Uses the same start-date cache name for every site in the pass.
                base.CacheName = info.StartTime.ToShortDateString();
                // Rejects a window ending after today's midnight. A start of yesterday 00:00 ends
                // exactly at midnight and is allowed.
                if (info.EndTime > Convert.ToDateTime(DateTime.Now.ToShortDateString())) { return false; }
                var result = new Stat.Task.DAL.ViewReturnuser().GetItem(info);
                bool flag = new SaveItemData().Save(StatData.GetInt(result), info, false);
                if (flag) {  base.RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQBWAGkAZQB3AFIAZQB0AHUAcgBuAHUAcwBlAHIAXE8aThBin1I=") + info.StartTime.ToShortDateString()); }
                else {  base.RecordLog(this.LogFileName, info.WebID + Md5Helper.DecodeString("LQBWAGkAZQB3AFIAZQB0AHUAcgBuAHUAcwBlAHIAXE8aTjFZJY0hAA==") + info.StartTime.ToShortDateString()); }
                // Returns true so work resumes on the next call, moving the stored time first only
                // if IsFinished holds.
                if (base.IsTimeOut)
                {
                    if (base.IsFinished) { UpdateDateTime(info); }
                    return true;
                }
                item = base.TaskModel;
            }
            // Advances the stored time only when a site was processed during this call.
            if (info != null && info.WebID > 0) { UpdateDateTime(info); }
            return false;
        }

        /// <summary>
        /// 日志名称
        /// </summary>
        public override string LogFileName
        {
            get { return Md5Helper.DecodeString("VgBpAGUAdwBSAGUAdAB1AHIAbgB1AHMAZQByAA=="); }
        }

        /// <summary>
        /// 获得或设置统计记录表名
        /// </summary>
        public override string TableName
        {
            get { return Md5Helper.DecodeString("VgBpAGUAdwBSAGUAdAB1AHIAbgB1AHMAZQByAA=="); }
        }

        /// <summary>
        /// 字段名
        /// </summary>
        public override string CellName
        {
            get { return Md5Helper.DecodeString("VgBpAGUAdwBfAEEAbABvAG4AZQA="); }
        }
        #endregion
    }
}
