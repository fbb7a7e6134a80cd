using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 网站列表分页接口
    /// </summary>
    public interface IWebsitePageIndex
    {
        /// <summary>
        /// 分页获取网站列表
        /// </summary>
        IList<Stat.Model.WebSites> GetList(ref Stat.Model.PageInfo pageInfo, Stat.Model.SearchInfo searchInfo);
        /// <summary>
        /// 分页搜索网站
        /// </summary>
        IList<Stat.Model.WebSites> GetInSearch(ref Stat.Model.PageInfo pageInfo, Stat.Model.SearchInfo searchInfo);
    }
}
