using System;
using System.Collections.Generic;
using System.Data;

namespace Stat.IDAL
{
    /// <summary>
    /// 广告管理接口
    /// </summary>
    public interface IAD
    {
        /// <summary>
        /// 添加广告
        /// </summary>
        bool Insert(Stat.Model.AD model);
        /// <summary>
        /// 修改广告
        /// </summary>
        bool Update(Stat.Model.AD model);
        /// <summary>
        /// 删除广告
        /// </summary>
        bool Delete(int id);
        /// <summary>
        /// 获取全部广告
        /// </summary>
        IList<Stat.Model.AD> Get();
        /// <summary>
        /// 按编号获取广告
        /// </summary>
        IList<Stat.Model.AD> Get(int id);
        /// <summary>
        /// 按位置获取广告
        /// </summary>
        IList<Stat.Model.AD> GetPosit(int Posit);
    }
}
