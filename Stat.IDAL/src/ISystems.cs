using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 系统设置管理接口
    /// </summary>
    public interface ISystems
    {
        /// <summary>
        /// 添加系统设置
        /// </summary>
        bool Insert(Stat.Model.System model);
        /// <summary>
        /// 修改系统设置
        /// </summary>
        bool Update(Stat.Model.System model);
        /// <summary>
        /// 删除系统设置
        /// </summary>
        bool Delete(int id);
        /// <summary>
        /// 获取全部系统设置
        /// </summary>
        IList<Stat.Model.System> Get();
        /// <summary>
        /// 按编号获取系统设置
        /// </summary>
        IList<Stat.Model.System> Get(int id);
        /// <summary>
        /// 当日活跃网站数
        /// </summary>
        int Totali_Active_Website(DateTime dt);
        /// <summary>
        /// 当日活跃IP数
        /// </summary>
        int Totali_Active_IP(DateTime dt);
        /// <summary>
        /// 当日活跃关键字数
        /// </summary>
        int Totali_Active_Keyword(DateTime dt);
    }
}
