using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 搜索引擎来路明细接口
    /// </summary>
    public interface IViewEnginePageIndex
    {
        /// <summary>
        /// 分页获取搜索引擎来路明细
        /// </summary>
        DataTable GetList(ref Stat.Model.PageInfo pageInfo);
    }
}
