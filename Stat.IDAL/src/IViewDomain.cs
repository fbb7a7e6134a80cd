using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 引荐来源域接口
    /// </summary>
    public interface IViewDomain
    {
        /// <summary>
        /// 获得来源域统计结果
        /// </summary>
        List<Stat.Model.StatItem> GetList(Stat.Model.StatInfo model);
        /// <summary>
        /// 获得当日来源域访问记录
        /// </summary>
        List<Stat.Model.ViewItem_String> GetItem(Stat.Model.StatInfo model);
    }
}
