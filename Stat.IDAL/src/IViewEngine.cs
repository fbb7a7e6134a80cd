using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 搜索引擎分析接口
    /// </summary>
    public interface IViewEngine
    {
        /// <summary>
        /// 获得搜索引擎统计结果
        /// </summary>
        List<Stat.Model.StatItem> GetList(Stat.Model.StatInfo model);
        /// <summary>
        /// 获得当日搜索引擎访问记录
        /// </summary>
        List<Stat.Model.ViewItem_Engine> GetItem(Stat.Model.StatInfo model);
        /// <summary>
        /// 从采集库分页获取搜索引擎来路明细
        /// </summary>
        List<Stat.Model.ViewClick> GetDetailFromGether(ref Stat.Model.PageInfo pageInfo, Stat.Model.SearchInfo searchInfo);
        /// <summary>
        /// 从主库分页获取搜索引擎来路明细
        /// </summary>
        List<Stat.Model.ViewClick> GetDetailFromMaster(ref Stat.Model.PageInfo pageInfo, Stat.Model.SearchInfo searchInfo);
    }
}
