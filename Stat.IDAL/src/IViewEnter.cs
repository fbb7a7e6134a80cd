using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 入口页面接口
    /// </summary>
    public interface IViewEnter
    {
        /// <summary>
        /// 获得当日入口页面访问记录
        /// </summary>
        List<Stat.Model.ViewItem_String> GetItem(Stat.Model.StatInfo model);
        /// <summary>
        /// 获得入口页面统计结果
        /// </summary>
        List<Stat.Model.StatItem> GetList(Stat.Model.StatInfo model);
    }
}
