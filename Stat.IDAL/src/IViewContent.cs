using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 栏目内容统计接口
    /// </summary>
    public interface IViewContent
    {
        /// <summary>
        /// 获得栏目内容统计结果
        /// </summary>
        List<Stat.Model.StatItem> GetList(Stat.Model.StatInfo model);
        /// <summary>
        /// 获得当日栏目内容访问记录
        /// </summary>
        List<Stat.Model.ViewItem_Int> GetItem(Stat.Model.StatInfo model);
    }
}
