using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 运营商接口
    /// </summary>
    public interface IViewTele
    {
        /// <summary>
        /// 获得当日运营商访问记录
        /// </summary>
        List<Stat.Model.ViewItem_String> GetItem(Stat.Model.StatInfo model);
    }
}
