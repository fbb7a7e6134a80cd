using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 颜色深度接口
    /// </summary>
    public interface IViewColorDepth
    {
        /// <summary>
        /// 获得颜色深度统计结果
        /// </summary>
        List<Stat.Model.StatItem> GetList(Stat.Model.StatInfo model);
        /// <summary>
        /// 获得当日颜色深度访问记录
        /// </summary>
        List<Stat.Model.ViewItem_Int> GetItem(Stat.Model.StatInfo model);
    }
}
