using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 来路页面接口
    /// </summary>
    public interface IViewUrlFrom
    {
        /// <summary>
        /// 获得来路页面统计结果
        /// </summary>
        List<Stat.Model.StatItem> GetList(Stat.Model.StatInfo model);
        /// <summary>
        /// 获得当日来路页面访问记录
        /// </summary>
        List<Stat.Model.ViewItem_String> GetItem(Stat.Model.StatInfo model);
    }
}
