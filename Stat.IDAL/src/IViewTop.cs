using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 访问Top10接口
    /// </summary>
    public interface IViewTop
    {
        /// <summary>
        /// 获取网站的访问Top10
        /// </summary>
        IList<Stat.Model.ViewTop> Get(int webid);
    }
}
