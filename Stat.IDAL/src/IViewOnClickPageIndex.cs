using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 访问明细分页接口
    /// </summary>
    public interface IViewOnClickPageIndex
    {
        /// <summary>
        /// 分页获取访问明细
        /// </summary>
        List<Stat.Model.ViewClick> GetList(ref Stat.Model.PageInfo pageInfo, Stat.Model.SearchInfo searchInfo);
    }
}
