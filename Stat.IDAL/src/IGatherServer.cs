using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 采集服务器管理接口
    /// </summary>
    public interface IGatherServer
    {
        /// <summary>
        /// 添加、修改、删除采集服务器
        /// </summary>
        int InsertUpdateDelete(Stat.Model.GatherServer model);
        /// <summary>
        /// 分页查询采集服务器
        /// </summary>
        IList<Stat.Model.GatherServer> Get(Stat.Model.GatherServer gatherModel, ref Stat.Model.PageInfo pageModel);
        /// <summary>
        /// 按编号获取采集服务器
        /// </summary>
        Stat.Model.GatherServer Get(int id);
    }
}
