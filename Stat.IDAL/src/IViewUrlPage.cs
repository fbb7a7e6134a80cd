using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 受访页面接口
    /// </summary>
    public interface IViewUrlPage
    {
        /// <summary>
        /// 获得受访页面统计结果
        /// </summary>
        List<Stat.Model.StatItem> GetList(Stat.Model.StatInfo model);
        /// <summary>
        /// 获得当日受访页面访问记录
        /// </summary>
        List<Stat.Model.ViewItem_String> GetItem(Stat.Model.StatInfo model);
        /// <summary>
        /// 获得受访页面的当日访问
        /// </summary>
        DataTable GetNUrlPage(Stat.Model.StatInfo model);
    }
}
