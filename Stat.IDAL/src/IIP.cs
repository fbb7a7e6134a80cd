using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// IP信息库接口
    /// </summary>
    public interface IIP
    {
        /// <summary>
        /// 查询IP所在地
        /// </summary>
        DataTable Get(string IP);
    }
}
