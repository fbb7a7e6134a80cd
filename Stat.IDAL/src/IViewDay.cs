using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 日统计接口
    /// </summary>
    public interface IViewDay
    {
        /// <summary>
        /// 获得日统计记录
        /// </summary>
        List<Stat.Model.ViewDay> Get(Stat.Model.StatInfo model);
        /// <summary>
        /// 日访问排行
        /// </summary>
        List<Stat.Model.ViewDay> Rank(DateTime dt);
        /// <summary>
        /// 今日精确访问记录
        /// </summary>
        List<Stat.Model.ViewItem_Int> GetViewClick_TodayExact(Stat.Model.StatInfo model);
    }
}
