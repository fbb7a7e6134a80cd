using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 浏览器占有量接口
    /// </summary>
    public interface IViewBrowser
    {
        /// <summary>
        /// 获得浏览器统计结果
        /// </summary>
        List<Stat.Model.StatItem> GetList(Stat.Model.StatInfo model);
        /// <summary>
        /// 获得当日浏览器访问记录
        /// </summary>
        List<Stat.Model.ViewItem_Int> GetItem(Stat.Model.StatInfo model);
    }
}
