using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 省份接口
    /// </summary>
    public interface IViewProvince
    {
        /// <summary>
        /// 获得当日省份访问记录（Area1为省份编号）
        /// </summary>
        List<Stat.Model.ViewItem_Int> GetItem(Stat.Model.StatInfo model);
        /// <summary>
        /// 获得省份统计结果
        /// </summary>
        List<Stat.Model.StatItem> GetList(Stat.Model.StatInfo model);
    }
}
