using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 退出页面接口
    /// </summary>
    public interface IViewExit
    {
        /// <summary>
        /// 获得当日退出页面
        /// </summary>
        DataTable GetItem(Stat.Model.StatInfo model);
    }
}
