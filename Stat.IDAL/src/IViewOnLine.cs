using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 当前在线接口
    /// </summary>
    public interface IViewOnLine
    {
        /// <summary>
        /// 获得在线的PV、IP、UV
        /// </summary>
        List<Stat.Model.Online> GetPvIpUv(Stat.Model.StatInfo model);
        /// <summary>
        /// 分页获取在线列表
        /// </summary>
        IList<Stat.Model.Online> GetOnLineList(Stat.Model.StatInfo statModel, ref Stat.Model.PageInfo pageModel);
        /// <summary>
        /// 获得在线的来路
        /// </summary>
        List<Stat.Model.ViewClick> GetReferer(Stat.Model.StatInfo model);
        /// <summary>
        /// 获得在线的停留页面
        /// </summary>
        DataTable GetStayPage(Stat.Model.StatInfo model);
    }
}
