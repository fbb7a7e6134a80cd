using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 栏目统计接口
    /// </summary>
    public interface IViewColumn
    {
        /// <summary>
        /// 获得栏目统计结果
        /// </summary>
        List<Stat.Model.StatItem> GetList(Stat.Model.StatInfo model);
        /// <summary>
        /// 获得当日栏目访问记录
        /// </summary>
        List<Stat.Model.ViewItem_Int> GetItem(Stat.Model.StatInfo model);
    }
}
