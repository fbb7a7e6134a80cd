using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 时统计接口
    /// </summary>
    public interface IViewHour
    {
        /// <summary>
        /// 获得时段内的时统计
        /// </summary>
        List<Stat.Model.ViewHour> GetList(int webid, DateTime t1, DateTime t2);
        /// <summary>
        /// 获得时统计
        /// </summary>
        List<Stat.Model.ViewHour> GetList(Stat.Model.StatInfo model);
        /// <summary>
        /// 获得当日按小时的访问记录
        /// </summary>
        List<Stat.Model.ViewItem_Int> GetItem(Stat.Model.StatInfo model);
    }
}
