using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 数据库操作接口
    /// </summary>
    public interface IDatabase
    {
        /// <summary>
        /// 分页查询数据表
        /// </summary>
        DataTable GetList(Stat.Model.Database database, ref Stat.Model.PageInfo pageInfo);
        /// <summary>
        /// 获取数据库的表
        /// </summary>
        string[,] GetTables(int databaseServerId);
    }
}
