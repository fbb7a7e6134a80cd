using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 页面点击接口
    /// </summary>
    public interface IViewClick
    {
        /// <summary>
        /// 获得某小时以后的访问记录
        /// </summary>
        List<Stat.Model.ViewItem_Int> GetListByGeqHour(Stat.Model.StatInfo model);
        /// <summary>
        /// 获得访问总数
        /// </summary>
        int GetTotal(Stat.Model.StatInfo model);
        /// <summary>
        /// 获得访问记录
        /// </summary>
        List<Stat.Model.ViewItem_Int> GetList(Stat.Model.StatInfo model);
    }
}
