using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 统计任务接口
    /// </summary>
    public interface IStatTask
    {
        /// <summary>
        /// 是否有TOP 10Url
        /// </summary>
        bool IsViewTop(int webid);
        /// <summary>
        /// 获取时间段内有访问的网站ID
        /// </summary>
        DataTable GetTaskWebidList(DateTime st, DateTime et);
        /// <summary>
        /// 保存单项统计结果（type：0为int，1为string）
        /// </summary>
        bool SaveData_Item(List<Stat.Model.StatItem> list, string tableName, string cellName, int type, int webid, int year, int month, int day);
        /// <summary>
        /// 保存搜索引擎统计结果
        /// </summary>
        bool SaveData_Engine(IList<Stat.Model.StatItem> list, Stat.Model.StatInfo model);
        /// <summary>
        /// 保存日统计结果
        /// </summary>
        bool SaveData_Day(List<Stat.Model.StatItem> list, Stat.Model.StatInfo model);
        /// <summary>
        /// 保存时统计结果
        /// </summary>
        bool SaveData_Hour(List<Stat.Model.StatItem> list, Stat.Model.StatInfo model);
        /// <summary>
        /// 执行统计存储过程
        /// </summary>
        bool Task(string proName);
        /// <summary>
        /// 执行统计存储过程，返回合计
        /// </summary>
        int GetTotali(string proName);
    }
}
