using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// TOP访问IP接口
    /// </summary>
    public interface IViewIP
    {
        /// <summary>
        /// 获得IP统计结果
        /// </summary>
        List<Stat.Model.StatItem> GetList(Stat.Model.StatInfo model);
        /// <summary>
        /// 获得当日IP访问记录
        /// </summary>
        List<Stat.Model.ViewItem_String> GetItem(Stat.Model.StatInfo model);
    }
}
