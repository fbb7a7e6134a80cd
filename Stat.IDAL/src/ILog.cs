using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 日志接口
    /// </summary>
    public interface ILog
    {
        /// <summary>
        /// 添加、修改、删除日志
        /// </summary>
        int InsertUpdateDelete(Stat.Model.Log model);
        /// <summary>
        /// 分页查询日志
        /// </summary>
        IList<Stat.Model.Log> Get(Stat.Model.Log logModel, ref Stat.Model.PageInfo pageModel);
    }
}
